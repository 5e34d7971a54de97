/*
 * Converts deal details between arrays and generic lists, and deal mappers from a list to an
 * array, copying each element in its original order. A shared static field holds the synced-deal
 * form while it is open.
 */
using System.Collections.Generic;
using OutlookAddIn3.ServiceReference1;

namespace OutlookAddIn3.Classes
{
    public class DealSync
    {
        /// <summary>
        /// The synced-deal screen while it is open; DealMatch reloads it after a save.
        /// </summary>
        public static FrmSynchedDealUpdate frmSynchedDealUpdate;

        /// <summary>
        /// The list gets the elements in array order. A null array throws when Length is read, and
        /// an empty array gives an empty list.
        /// </summary>
        public static List<DealDetail> MapDealArrayToList(DealDetail[] dealsarray)
        {
            List<DealDetail> dealslist = new List<DealDetail>();
            for (int i = 0; i < dealsarray.Length; i++)
            {
                dealslist.Add(dealsarray[i]);
            }
            return dealslist;
        }

        /// <summary>
        /// The array is sized from Count before copying, so index i maps straight across. A null
        /// list throws on Count.
        /// </summary>
        public static DealDetail[] MapDealListToArray(List<DealDetail> deallist)
        {
            DealDetail[] dealsarray = new DealDetail[deallist.Count];
            for (int i = 0; i < deallist.Count; i++)
            {
                dealsarray[i] = deallist[i];
            }
            return dealsarray;
        }

        /// <summary>
        /// Works the same way as MapDealListToArray, for mappers: the array is sized first, then
        /// filled by index.
        /// </summary>
        public static DealMapper[] MapDealMapperListToArray(List<DealMapper> dealMapperlist)
        {
            DealMapper[] dealMapperarray = new DealMapper[dealMapperlist.Count];
            for (int i = 0; i < dealMapperlist.Count; i++)
            {
                dealMapperarray[i] = dealMapperlist[i];
            }
            return dealMapperarray;
        }
    }
}
