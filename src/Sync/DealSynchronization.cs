/*
 * Synchronises deals both ways between the local store, reached through DealBL, and the cloud
 * service client held in Service. GetUnSynchronizedDeals loads the static caches of cloud deals
 * and deal mappers. GetFilteredDeals, ValidateOutlookDeal and ValidateDeal read those caches
 * without loading them, while GetCloudDealByDealId and the id lookups fill them only when they are
 * null. SynchWithCloud sends local deals that have contacts, skipping any whose account already
 * has an unmapped cloud deal. SynchWithPersonal inserts unmapped cloud deals locally when no local
 * deal uses the same account, copies their contacts, and posts all new cloud-to-local mappings in
 * one call.
 */
using System;
using System.Data;
using System.Collections.Generic;
using OutlookAddIn3.Common;
using OutlookAddIn3.Classes;

namespace OutlookAddIn3.Sync
{
    public class DealSynchronization
    {

        /// <summary>
        /// Process-wide caches shared by all sync calls. GetUnSynchronizedDeals refreshes
        /// allCloudDeals and dealMappersArray and drops allDealContacts. Until one of these is
        /// filled, GetFilteredDeals and ValidateDeal dereference null.
        /// </summary>
        public static ServiceReference1.DealDetail[] allCloudDeals = null;
        /// <summary>
        /// Pairs each CloudDealId with an OutLookDealId. SynchWithPersonal does not add the
        /// mappings it creates to this array, so GetCloudDealId and GetOutlookDealId miss them
        /// until GetUnSynchronizedDeals runs again.
        /// </summary>
        public static ServiceReference1.DealMapper[] dealMappersArray = null;
        /// <summary>
        /// Loaded on first use by GetDealContacstByDealId and reset to null by
        /// GetUnSynchronizedDeals.
        /// </summary>
        public static ServiceReference1.DealContact[] allDealContacts = null;
        /// <summary>
        /// Created once, when the class is first used, and shared by every call.
        /// </summary>
        public static ServiceReference1.Service1Client Service = ServiceInstance.GetInstanse();

        public static int SynchWithCloud()
        {
            int count = 0;
            bool isDeal = false;
            List<ServiceReference1.DealDetail> dealList = new List<ServiceReference1.DealDetail>();
            List<ServiceReference1.DealDetail> deals = DealBL.GetDealsList();
            foreach (ServiceReference1.DealDetail deal in deals)
            {
                // Each deal object's AccountId is overwritten in place with the cloud account id.
                // That changed object is what is checked and later sent.
                deal.AccountId = DealBL.GetCloudAccountId(deal.AccountId);
                // Calls GetFilteredDeals for every deal, which rebuilds the unmapped list from the
                // caches each time.
                if (ValidateOutlookDeal(deal.AccountId))
                {
                    try
                    {
                        DataTable dealContacts = DealBL.GetDealContactByDealId(deal.DealId);

                        // Deals with no contacts, or whose account has no cloud id greater than 0,
                        // are skipped.
                        if (dealContacts.Rows.Count > 0 && deal.AccountId > 0)
                        {
                            deal.CreatedById = Credentials.LoggedCredential.UserId;
                            string contactIds = string.Empty;
                            foreach (DataRow dealContact in dealContacts.Rows)
                            {
                                try
                                {
                                    string outLookContactId = dealContact["OutlookContactId"].ToString();
                                    // Each contact id is followed by a comma, so contacts "A" and
                                    // "B" give "A,B,".
                                    contactIds = contactIds + outLookContactId + ",";
                                }
                                catch (Exception exc)
                                {
                                    ExceptionLogging.LogException(exc.StackTrace + Environment.NewLine + exc.Message);
                                }
                            }
                            deal.CsvContactBuilder = contactIds;
                            deal.LastSynchedDate = DateTime.Now;
                            dealList.Add(deal);
                            isDeal = true;
                        }
                    }
                    catch (Exception exception)
                    {
                        ExceptionLogging.LogException(exception.StackTrace + Environment.NewLine + exception.Message);
                    }
                }
            }
            if (isDeal)
            {
                // This call has no catch, so a service failure reaches the caller. Each positive
                // id in the reply is passed to DealBL.UpdateDealSyncStatus and counted.
                long[] ids = Service.CreateDeals(Classes.DealSync.MapDealListToArray(dealList), Credentials.LoggedCredential);
                for (int i = 0; i < ids.Length; i++)
                {
                    if (ids[i] > 0)
                    {
                        DealBL.UpdateDealSyncStatus(ids[i], true);
                        count++;
                    }
                }
            }
            return count;
        }

        private static bool ValidateOutlookDeal(long accountId)
        {
            List<ServiceReference1.DealDetail> duplicateDeals = GetFilteredDeals();
            foreach (ServiceReference1.DealDetail deal in duplicateDeals)
            {
                if (deal.AccountId == accountId)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reloads the local deal list on every call, so a deal inserted earlier in the same
        /// SynchWithPersonal loop counts. If two cloud deals share one account, only the first is
        /// inserted.
        /// </summary>
        private static bool ValidateCloudDeal(long outlookAccountId)
        {
            List<ServiceReference1.DealDetail> allDeals = DealBL.GetDealsList();
            foreach (ServiceReference1.DealDetail deal in allDeals)
            {
                if (deal.AccountId == outlookAccountId)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the number of mappings posted. It returns 0 if the InsertInDealMapper call
        /// throws, even though the local deals and contacts were already inserted.
        /// </summary>
        public static int SynchWithPersonal()
        {
            List<ServiceReference1.DealDetail> cloudDeals = GetFilteredDeals();
            List<ServiceReference1.DealMapper> dealMappers = new List<ServiceReference1.DealMapper>();
            int count = 0;
            bool isACloudDeal = false ;
            foreach (ServiceReference1.DealDetail deal in cloudDeals)
            {
                try
                {
                    long outlookAccountId = DealBL.GetOutlookAccountId(deal.AccountId);
                    if (ValidateCloudDeal(outlookAccountId))
                    {
                            // The following steps run only when the insert yields a positive local
                            // id.
                            long outlookDealId = DealBL.InsertCloudDeal(deal, outlookAccountId);
                            if (outlookDealId > 0)
                            {
                                DealBL.UpdateDealSyncStatus(outlookDealId, true);
                                Service.UpdateDealSyncTime(deal.DealId, Credentials.LoggedCredential);
                                List<ServiceReference1.DealContact> dealContacts = GetDealContacstByDealId(deal.DealId);
                                foreach (ServiceReference1.DealContact contact in dealContacts)
                                {
                                    
                                    // Each contact insert has its own catch, so one failure does
                                    // not stop the remaining contacts.
                                    try
                                    {
                                        DealBL.CreateDealContact(outlookDealId, contact.OutLookContactId);
                                    }
                                    catch (Exception exception)
                                    {
                                        ExceptionLogging.LogException(exception.StackTrace + Environment.NewLine + exception.Message);
                                    }
                                }
                                dealMappers.Add(new ServiceReference1.DealMapper { CloudDealId = deal.DealId, OutLookDealId = outlookDealId });
                                isACloudDeal = true;
                            }
                    }
                }
                catch (Exception exception)
                {
                    ExceptionLogging.LogException(exception.StackTrace + Environment.NewLine + exception.Message);
                }

            }
            if (isACloudDeal)
            {
                try
                {
                    Service.InsertInDealMapper(Classes.DealSync.MapDealMapperListToArray(dealMappers), Credentials.LoggedCredential);
                    count = dealMappers.Count;
                }
                catch (Exception exception)
                {
                    ExceptionLogging.LogException(exception.StackTrace + Environment.NewLine + exception.Message);
                }
               
            }
            return count;
        }

        /// <summary>
        /// Loads all cloud deals once, only if the cache is null, then searches linearly. It
        /// returns null when no deal has the given id.
        /// </summary>
        public static ServiceReference1.DealDetail GetCloudDealByDealId(long dealId)
        {
            if (allCloudDeals == null)
            {
                allCloudDeals = Service.GetAllCloudDeals(Credentials.LoggedCredential, 1);
            }
            foreach (ServiceReference1.DealDetail deal in allCloudDeals)
            {
                if (deal.DealId == dealId)
                    return deal;
            }
            return null;
        }

        /// <summary>
        /// Loads all deal contacts once, only if the cache is null. It returns a new list, which is
        /// empty when the deal has no contacts.
        /// </summary>
        public static List<ServiceReference1.DealContact> GetDealContacstByDealId(long dealId)
        {
            if (allDealContacts == null)
            {
                allDealContacts = Service.GetAllDealContacts(Credentials.LoggedCredential, 1);
            }
            List<ServiceReference1.DealContact> dealContacts = new List<ServiceReference1.DealContact>();
            for (int i = 0; i < allDealContacts.Length; i++)
            {
                if (allDealContacts[i].DealId == dealId)
                {
                    dealContacts.Add(allDealContacts[i]);
                }
            }
            return dealContacts;
        }

        /// <summary>
        /// Among cloud deals that already have a mapper entry, returns the first whose AccountId
        /// equals the cloud account of the given Outlook contact. When none matches, it returns a
        /// new empty DealDetail, not null.
        /// </summary>
        public static ServiceReference1.DealDetail ValidateDeal(string outlookContactId)
        {
            ServiceReference1.DealDetail[] cloudDeals = allCloudDeals;

            long cloudcontactAccountId = DealBL.GetCloudAccountId(outlookContactId);
            List<ServiceReference1.DealDetail> filterdedDeals = new List<ServiceReference1.DealDetail>();
            for (int i = 0; i < cloudDeals.Length; i++)
            {
                for (int j = 0; j < dealMappersArray.Length; j++)
                {
                    if (cloudDeals[i].DealId == dealMappersArray[j].CloudDealId)
                    {
                        filterdedDeals.Add(cloudDeals[i]);
                        break;
                    }
                }
            }
            if (filterdedDeals.Count > 0)
            {
                foreach (ServiceReference1.DealDetail filterdedDeal in filterdedDeals)
                {
                    if (filterdedDeal.AccountId == cloudcontactAccountId)
                        return filterdedDeal;
                }
            }
            return new ServiceReference1.DealDetail();
        }

        /// <summary>
        /// Returns the cached cloud deals that have no mapper entry. For example, deals 5 and 7
        /// with one mapper for CloudDealId 7 give [5].
        /// </summary>
        public static List<ServiceReference1.DealDetail> GetFilteredDeals()
        {
            ServiceReference1.DealDetail[] cloudDeals = allCloudDeals;
            List<ServiceReference1.DealDetail> unSynchronizedDeals = new List<ServiceReference1.DealDetail>();
            for (int i = 0; i < cloudDeals.Length; i++)
            {
                bool isDealPresent = false;
                for (int j = 0; j < dealMappersArray.Length; j++)
                {
                    if (cloudDeals[i].DealId == dealMappersArray[j].CloudDealId)
                    {
                        isDealPresent = true;
                        break;
                    }
                }
                if (!isDealPresent)
                {
                    unSynchronizedDeals.Add(cloudDeals[i]);
                }
            }
            return unSynchronizedDeals;
        }

        public static List<ServiceReference1.DealDetail> GetUnSynchronizedDeals()
        {
            // The deals and mappers are refetched here, which also refreshes the caches that other
            // methods read. The deal contacts are fetched again on their next use, so deals made
            // since the last fetch come with their contacts.
            allCloudDeals = Service.GetAllCloudDeals(Credentials.LoggedCredential, 1);
            allDealContacts = null;
            ServiceReference1.DealDetail[] cloudDeals = allCloudDeals;
            // The mappers are fetched after the deals; the loop below then applies the same filter
            // as GetFilteredDeals to the fresh data.
            dealMappersArray = Service.GetDealMappers(Credentials.LoggedCredential);

            List<ServiceReference1.DealDetail> unSynchronizedDeals = new List<ServiceReference1.DealDetail>();
            for (int i = 0; i < cloudDeals.Length; i++)
            {
                bool isDealPresent = false;
                for (int j = 0; j < dealMappersArray.Length; j++)
                {
                    if (cloudDeals[i].DealId == dealMappersArray[j].CloudDealId)
                    {
                        isDealPresent = true;
                        break;
                    }
                }
                if (!isDealPresent)
                {
                    unSynchronizedDeals.Add(cloudDeals[i]);
                }
            }
            return unSynchronizedDeals;
        }

        /// <summary>
        /// Loads the mappers only if the cache is null. It returns the CloudDealId of the first
        /// mapping for the local id, or 0 when there is none.
        /// </summary>
        public static long GetCloudDealId(long outlookDealId)
        {
            if (dealMappersArray == null)
            {
                dealMappersArray = Service.GetDealMappers(Credentials.LoggedCredential);
            }
            foreach (ServiceReference1.DealMapper item in dealMappersArray)
            {
                if (item.OutLookDealId == outlookDealId)
                {
                    return item.CloudDealId;
                }
            }
            return 0;
        }

        /// <summary>
        /// The reverse of GetCloudDealId over the same cached mappers. It returns 0 when the cloud
        /// deal has no mapping.
        /// </summary>
        public static long GetOutlookDealId(long cloudDealId)
        {
            if (dealMappersArray == null)
            {
                dealMappersArray = Service.GetDealMappers(Credentials.LoggedCredential);
            }
            foreach (ServiceReference1.DealMapper item in dealMappersArray)
            {
                if (item.CloudDealId == cloudDealId)
                {
                    return item.OutLookDealId;
                }
            }
            return 0;
        }
    }
}
