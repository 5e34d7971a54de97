/*
 * Every call opens its own connection through Open, attaches it to the caller's command, runs the
 * command and disposes the connection when the using block ends, so commands never share a
 * connection or a transaction. Callers build commands with only their text and parameters.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using OutlookAddIn3.Common;

namespace OutlookAddIn3.Classes
{
    /// <summary>
    /// Runs a command on its own connection to the local database. Errors reach the caller.
    /// </summary>
    public class Dal
    {
        public static int RunSql(SqlCeCommand command)
        {
            using (SqlCeConnection connection = Open(command))
            {
                return command.ExecuteNonQuery();
            }
        }

        public static DataTable RunSqlReturnData(SqlCeCommand command)
        {
            using (SqlCeConnection connection = Open(command))
            {
                DataTable table = new DataTable();
                new SqlCeDataAdapter(command).Fill(table);
                return table;
            }
        }

        /// <summary>
        /// Runs an insert and returns the identity it created.
        /// </summary>
        public static long RunSqlReturnId(SqlCeCommand command)
        {
            using (SqlCeConnection connection = Open(command))
            {
                command.ExecuteNonQuery();
                // @@IDENTITY is read on the same still-open connection, because it reports the
                // last identity created on that connection; for a Deals insert it is the new
                // DealId.
                return Convert.ToInt64(new SqlCeCommand("SELECT @@IDENTITY", connection).ExecuteScalar());
            }
        }

        private static SqlCeConnection Open(SqlCeCommand command)
        {
            SqlCeConnection connection = new SqlCeConnection(ConnectionManager.GetConnnectionString());
            connection.Open();
            command.Connection = connection;
            command.Transaction = null;
            return connection;
        }
    }
}
