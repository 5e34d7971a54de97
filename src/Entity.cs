/*
 * Enumerations for field types, language, currency, industry, entity and deal states, campaigns
 * and lead or deal kind. They are numbered from 1, except EntityStatus, where Deleted is 0.
 */
using System;

namespace OutlookAddIn3
{
    public enum TargetFieldType
    {
        String = 1,
        Integer = 2,
        Decimal = 3,
        Date = 4,
        Option = 5
    }
    
    public enum Language
    {
        English = 1
    }
    public enum Currency
    {
        INR = 1,
        USD = 2,
        THB = 3

    }

    public enum IndustryTypeEnum
    {
        Software = 1,
        Manufacturing = 2,
        FoodProcessing = 3,
        Telecom = 4
    }

   

    /// <summary>
    /// Uses the same names and numbers as OutlookAddIn3.Classes.EntityStatus but is a separate
    /// type. Converting between the two needs a cast through the integer value.
    /// </summary>
    public enum EntityStatus
    {
        Deleted = 0,
        Active = 1,
        InActive = 2
    }

    public enum CampaignTypeEnum
    {
        Seminar = 1,
        Webinar = 2,
        TradeShow = 3,
        NewsLetter = 4,
        Email = 5
    }

    public enum CampaignStatusEnum
    {
        Planning = 1,
        Active = 2,
        InvitationSent = 3,
        Finished =4
        
    }


    /// <summary>
    /// Its values match the service reference's DealStatus, so an integer cast carries a status
    /// across unchanged.
    /// </summary>
    public enum DealStatus
    {
        Open=1,
        Dropped=2,
        Lost=3,
        Won=4
    }

    public enum ContactCampaignStatus
    {
        Open = 1,
        Mailed = 2,
        Attended = 3,
        Registered = 4       
    }

    public enum LeadDealType
    {
        Lead = 1,
        Deal = 2
        
    }


    public enum AppTimeZone
    {
        IST=1
    }
}
