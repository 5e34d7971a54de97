/*
 * Copies every row of the Country table, read through DataLayer with a SqlClient command, into the
 * local Seed_Country table through Dal, using one parameterised SqlCe insert per row. Only Name
 * and Code are copied, as text. Nothing checks for rows that already exist, so each call inserts
 * all rows again.
 */
using System.Data; 
using OutlookAddIn3.Classes;
using OutlookAddIn3.Common;

namespace OutlookAddIn3.Sync
{
    public class BL
    {
        public static void CreateCountrySeed() 
        {
            System.Data.SqlClient.SqlCommand select = new System.Data.SqlClient.SqlCommand();
            select.CommandText = "select * from Country";
          
            DataTable countries = DataLayer.RunSqlReturnData(select);
            foreach (DataRow row in countries.Rows)
            {
                string countryName = row["Name"].ToString();
                string countryCode = row["Code"].ToString();
                string queryinsert = "Insert Into Seed_Country(Name,Code) Values(@Name,@Code)";
                System.Data.SqlServerCe.SqlCeCommand insert = new System.Data.SqlServerCe.SqlCeCommand(queryinsert);
                insert.Parameters.AddWithValue("@Name", countryName);
                insert.Parameters.AddWithValue("@Code", countryCode);
                Dal.RunSql(insert);


                }
        }

    }
}
