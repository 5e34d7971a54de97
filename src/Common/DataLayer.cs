using System.Data;
using System.Data.SqlClient;

namespace OutlookAddIn3.Common
{
    /// <summary>
    /// Reads from the server database named by the serverdatabase setting.
    /// </summary>
    public class DataLayer
    {
        public static DataTable RunSqlReturnData(SqlCommand command)
        {
            using (SqlConnection connection = new SqlConnection(Properties.Resources.serverdatabase))
            {
                command.Connection = connection;
                DataTable table = new DataTable();
                new SqlDataAdapter(command).Fill(table);
                return table;
            }
        }
    }
}
