/*
 * Reads and writes the local deal data through Dal. Each public method builds a parameterised
 * SqlCeCommand and hands it to Dal, which opens a fresh connection per call, then returns a table,
 * a row count, an id or DealDetail objects. Query and DealCommand build the commands, and FirstId
 * and ToLong map empty results and NULLs to 0, so callers see 0 as "not found". Account rows carry
 * both a local AccountId and a CloudAccountId, and the GetCloudAccountId and GetOutlookAccountId
 * methods translate between the two.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using OutlookAddIn3.Classes;
using OutlookAddIn3.ServiceReference1;

namespace OutlookAddIn3.Common
{
    /// <summary>
    /// Deals, their contacts, accounts and seed lists in the local database.
    /// </summary>
    public class DealBL
    {
        public static DataTable CheckIfAccountExists(string accountName)
        {
            // A null name becomes '', so it matches only accounts named ''. Rows whose AccountName
            // is NULL never match, since "= NULL" is never true in SQL.
            return Query("select * from Account where AccountName = @AccountName", "@AccountName", accountName ?? string.Empty);
        }

        /// <summary>
        /// The local account that carries this cloud account id.
        /// </summary>
        public static DataTable CheckIfAccountExistsNew(Account account)
        {
            // Here account.AccountId is the cloud id, so it is compared with CloudAccountId and
            // not with the local AccountId.
            return Query("select * from Account where CloudAccountId = @CloudAccountId", "@CloudAccountId", account.AccountId);
        }

        public static int CreateDealContact(long dealId, string outlookContactId)
        {
            SqlCeCommand command = new SqlCeCommand("Insert into DealContacts(DealId,OutlookContactId) Values(@DealId,@OutlookContactId)");
            command.Parameters.AddWithValue("@DealId", dealId);
            command.Parameters.AddWithValue("@OutlookContactId", outlookContactId);
            // Returns the number of rows inserted, 1 on success. Nothing stops the same deal and
            // contact pair from being added twice.
            return Dal.RunSql(command);
        }

        public static DataTable GetBudgetStageSeed() { return Query("select * from Seed_BudgetStage order by BudgetStageId"); }

        public static DataTable GetChanceValueSeed() { return Query("select * from Seed_Chance order by ChanceId"); }

        public static DataTable GetCountrySeed() { return Query("select CountryId,Name,Code from Seed_Country order by Name"); }

        public static DataTable GetDealStatusSeed() { return Query("select * from Seed_DealStatus order by DealStatusId"); }

        public static DataTable GetLearningSeed() { return Query("select * from Seed_Learning order by LearningId"); }

        public static DataTable GetSolutionRatingSeed() { return Query("select * from Seed_SolutionRating order by SolutionRatingId"); }

        public static long GetCloudAccountId(long localAccountId)
        {
            // Gives 0 both when no account has this id and when its CloudAccountId is NULL.
            return FirstId(Query("select CloudAccountId from Account where AccountId = @AccountId", "@AccountId", localAccountId));
        }

        /// <summary>
        /// The cloud id of the local account named by the Outlook contact's company.
        /// </summary>
        public static long GetCloudAccountId(string outlookContactId)
        {
            ServiceReference1.Contact contact = OutlookManager.GetOutlookContactByEntryId(outlookContactId);
            // Takes CloudAccountId from the first local account whose AccountName equals the
            // contact's company, and gives 0 when none matches.
            return FirstId(CheckIfAccountExists(contact.AccountName), "CloudAccountId");
        }

        public static long GetOutlookAccountId(long cloudAccountId)
        {
            return FirstId(Query("select AccountId from Account where CloudAccountId = @CloudAccountId", "@CloudAccountId", cloudAccountId));
        }

        public static DataTable GetDealByDealId(long dealId)
        {
            return Query("select * from Deals where DealId = @DealId", "@DealId", dealId);
        }

        public static DataTable GetDealContactByDealId(long dealId)
        {
            return Query("select * from DealContacts where DealId = @DealId", "@DealId", dealId);
        }

        /// <summary>
        /// The local deals not yet synchronised with the cloud.
        /// </summary>
        public static List<DealDetail> GetDealsList()
        {
            List<DealDetail> deals = new List<DealDetail>();
            // InsertCloudDeal sets no IsSynchronized value, so the deals it writes have NULL there
            // and appear in this list until UpdateDealSyncStatus marks them.
            foreach (DataRow row in Query("select * from Deals where IsSynchronized is null or IsSynchronized = 0").Rows)
            {
                DealDetail deal = new DealDetail();
                deal.DealId = Convert.ToInt64(row["DealId"]);
                deal.AccountId = ToLong(row["AccountId"]);
                deal.AccountName = row["AccountName"].ToString();
                deal.BudgetValue = row["BudgetValue"] == DBNull.Value ? 0 : Convert.ToDouble(row["BudgetValue"]);
                // ToLong turns NULL into 0. In most seed lists 0 is a real row, but no
                // Seed_DealStatus or Seed_QuoteVSBudget row has it, because those lists start at
                // 1.
                deal.SolutionRatingId = (int)ToLong(row["SolutionRatingId"]);
                deal.ChanceId = (int)ToLong(row["ChanceId"]);
                deal.LearningId = (int)ToLong(row["LearningId"]);
                deal.BudgetStageId = (int)ToLong(row["BudgetStageId"]);
                deal.QuoteVSBudgetId = (int)ToLong(row["QuoteVSBudgetId"]);
                deal.DealStatus = (ServiceReference1.DealStatus)ToLong(row["DealStatusId"]);
                // A NULL date leaves the DealDetail's own default value in place.
                if (row["ForecastDate"] != DBNull.Value) deal.ForecastDate = Convert.ToDateTime(row["ForecastDate"]);
                if (row["LastmodifiedOn"] != DBNull.Value) deal.LastModificationDate = Convert.ToDateTime(row["LastmodifiedOn"]);
                deals.Add(deal);
            }
            return deals;
        }

        /// <summary>
        /// Stores a cloud deal as a new local deal of the given local account; returns its id.
        /// </summary>
        public static long InsertCloudDeal(DealDetail deal, long outlookAccountId)
        {
            // CreatedOn, LastmodifiedOn and LastSynchedOn all take @LastSynchedOn, so a new row
            // starts with the three equal. DealCommand sets no @AccountId and UpdateDeal uses
            // none, so the local account id is added here.
            SqlCeCommand command = DealCommand("Insert into Deals(AccountId,AccountName,BudgetValue,SolutionRatingId,ForecastDate,ChanceId,LearningId,BudgetStageId,DealStatusId,QuoteVSBudgetId,CreatedOn,LastmodifiedOn,LastSynchedOn) Values(@AccountId,@AccountName,@BudgetValue,@SolutionRatingId,@ForecastDate,@ChanceId,@LearningId,@BudgetStageId,@DealStatusId,@QuoteVSBudgetId,@LastSynchedOn,@LastSynchedOn,@LastSynchedOn)", deal);
            command.Parameters.AddWithValue("@AccountId", outlookAccountId);
            return Dal.RunSqlReturnId(command);
        }

        public static int UpdateDeal(DealDetail deal, long dealId)
        {
            // AccountId and IsSynchronized keep their old values. LastmodifiedOn and LastSynchedOn
            // both get the one value DealCommand supplies.
            SqlCeCommand command = DealCommand("Update Deals set AccountName=@AccountName,BudgetValue=@BudgetValue,SolutionRatingId=@SolutionRatingId,ForecastDate=@ForecastDate,ChanceId=@ChanceId,LearningId=@LearningId,BudgetStageId=@BudgetStageId,DealStatusId=@DealStatusId,QuoteVSBudgetId=@QuoteVSBudgetId,LastmodifiedOn=@LastSynchedOn,LastSynchedOn=@LastSynchedOn Where DealId=@DealId", deal);
            command.Parameters.AddWithValue("@DealId", dealId);
            return Dal.RunSql(command);
        }

        public static int UpdateDealSyncStatus(long dealId, bool isSynchronized)
        {
            SqlCeCommand command = new SqlCeCommand("Update Deals set IsSynchronized=@IsSynchronized,LastSynchedOn=@LastSynchedOn Where DealId=@DealId");
            command.Parameters.AddWithValue("@IsSynchronized", isSynchronized);
            // Stamped with the local clock, as DealCommand stamps a deal that carries no sync
            // date.
            command.Parameters.AddWithValue("@LastSynchedOn", DateTime.Now);
            command.Parameters.AddWithValue("@DealId", dealId);
            return Dal.RunSql(command);
        }

        private static SqlCeCommand DealCommand(string sql, DealDetail deal)
        {
            SqlCeCommand command = new SqlCeCommand(sql);
            command.Parameters.AddWithValue("@AccountName", deal.AccountName ?? string.Empty);
            command.Parameters.AddWithValue("@BudgetValue", deal.BudgetValue);
            command.Parameters.AddWithValue("@SolutionRatingId", deal.SolutionRatingId);
            command.Parameters.AddWithValue("@ForecastDate", deal.ForecastDate);
            command.Parameters.AddWithValue("@ChanceId", deal.ChanceId);
            command.Parameters.AddWithValue("@LearningId", deal.LearningId);
            command.Parameters.AddWithValue("@BudgetStageId", deal.BudgetStageId);
            command.Parameters.AddWithValue("@DealStatusId", (int)deal.DealStatus);
            command.Parameters.AddWithValue("@QuoteVSBudgetId", deal.QuoteVSBudgetId);
            // A LastSynchedDate still at DateTime.MinValue is replaced by the time of the call.
            // Any other date is kept as given.
            command.Parameters.AddWithValue("@LastSynchedOn", deal.LastSynchedDate == DateTime.MinValue ? DateTime.Now : deal.LastSynchedDate);
            return command;
        }

        private static DataTable Query(string sql, params object[] nameValuePairs)
        {
            SqlCeCommand command = new SqlCeCommand(sql);
            // The arguments alternate name and value: Query(sql, "@DealId", 5) adds the single
            // parameter @DealId = 5. An odd count leaves the last name without a value and throws
            // IndexOutOfRangeException.
            for (int i = 0; i < nameValuePairs.Length; i += 2)
            {
                command.Parameters.AddWithValue((string)nameValuePairs[i], nameValuePairs[i + 1]);
            }
            return Dal.RunSqlReturnData(command);
        }

        private static long FirstId(DataTable table, string column = null)
        {
            // Without a column name it reads the first column of the first row. An empty table
            // gives 0 instead of throwing.
            return table.Rows.Count == 0 ? 0 : ToLong(column == null ? table.Rows[0][0] : table.Rows[0][column]);
        }

        private static long ToLong(object value)
        {
            // Both DBNull and null map to 0, so callers cannot tell a NULL column from a missing
            // value.
            return value == DBNull.Value || value == null ? 0 : Convert.ToInt64(value);
        }
    }
}
