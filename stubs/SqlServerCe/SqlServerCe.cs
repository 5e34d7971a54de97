// A small working replacement for SQL Server Compact 3.5 (System.Data.SqlServerCe), which NuGet does
// not serve for Linux. It carries only the members the add-in calls and hands the work on to SQLite
// through Mono.Data.Sqlite. The Windows-style Data Source path and the parts of the SQL Server
// Compact dialect that SQLite lacks are mapped in Dialect below.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>The one place where SQL Server Compact's paths and dialect become SQLite's.</summary>
    static class Dialect
    {
        public static string FilePath(string connectionString)
        {
            var match = Regex.Match(connectionString ?? "", @"Data Source\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
            return match.Success ? match.Groups[1].Value.Trim().Replace('\\', '/') : "";
        }

        public static string Sql(string sql)
        {
            // An IDENTITY(1,1) column becomes SQLite's auto-numbered rowid column.
            sql = Regex.Replace(sql ?? "", @"(\[?\w+\]?)\s+\[?\w+\]?\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)", "$1 INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
            return Regex.Replace(sql, @"@@IDENTITY", "last_insert_rowid()", RegexOptions.IgnoreCase);
        }

        public static object Value(object value)
        {
            return value is Enum ? Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType())) : value;
        }
    }

    public class SqlCeException : Exception
    {
        public SqlCeException(string message, Exception inner) : base(message, inner) { }
    }

    public sealed class SqlCeConnection : IDisposable
    {
        internal SqliteConnection Inner;

        public SqlCeConnection() { }

        public SqlCeConnection(string connectionString) { ConnectionString = connectionString; }

        public string ConnectionString { get; set; }

        /// <summary>The database file, as SQLite opens it.</summary>
        public string Database { get { return Dialect.FilePath(ConnectionString); } }

        public ConnectionState State { get { return Inner == null ? ConnectionState.Closed : Inner.State; } }

        /// <summary>
        /// SQLite creates a missing file here, whereas SqlCeConnection.Open throws when the
        /// database file does not exist.
        /// </summary>
        public void Open()
        {
            Inner = new SqliteConnection("Data Source=" + Database);
            Inner.Open();
        }

        public void Close()
        {
            if (Inner != null) Inner.Dispose();
            Inner = null;
        }

        public SqlCeTransaction BeginTransaction() { return new SqlCeTransaction(Inner.BeginTransaction()); }

        public void Dispose() { Close(); }
    }

    public sealed class SqlCeTransaction : IDisposable
    {
        internal readonly SqliteTransaction Inner;

        internal SqlCeTransaction(SqliteTransaction inner) { Inner = inner; }

        public void Commit() { Inner.Commit(); }

        public void Rollback() { Inner.Rollback(); }

        public void Dispose() { Inner.Dispose(); }
    }

    public sealed class SqlCeParameter
    {
        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    public sealed class SqlCeParameterCollection : List<SqlCeParameter>
    {
        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            var parameter = new SqlCeParameter { ParameterName = parameterName, Value = value };
            Add(parameter);
            return parameter;
        }
    }

    public sealed class SqlCeCommand : IDisposable
    {
        public SqlCeCommand() { }

        public SqlCeCommand(string commandText) { CommandText = commandText; }

        public SqlCeCommand(string commandText, SqlCeConnection connection) { CommandText = commandText; Connection = connection; }

        public string CommandText { get; set; }
        public SqlCeConnection Connection { get; set; }
        public SqlCeTransaction Transaction { get; set; }
        public SqlCeParameterCollection Parameters { get; } = new SqlCeParameterCollection();

        SqliteCommand Prepare()
        {
            if (Connection == null || Connection.Inner == null) throw new InvalidOperationException("The connection is not open.");
            var command = new SqliteCommand(Dialect.Sql(CommandText), Connection.Inner);
            if (Transaction != null) command.Transaction = Transaction.Inner;
            foreach (var parameter in Parameters)
                command.Parameters.AddWithValue(parameter.ParameterName, Dialect.Value(parameter.Value));
            return command;
        }

        T Run<T>(Func<SqliteCommand, T> action)
        {
            try
            {
                using (var command = Prepare()) return action(command);
            }
            catch (SqliteException ex)
            {
                throw new SqlCeException(ex.Message, ex);
            }
        }

        public int ExecuteNonQuery() { return Run(c => c.ExecuteNonQuery()); }

        public object ExecuteScalar() { return Run(c => c.ExecuteScalar()); }

        internal void Fill(DataTable table)
        {
            Run(c =>
            {
                using (var reader = c.ExecuteReader())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string name = reader.GetName(i);
                        while (table.Columns.Contains(name)) name += "1";
                        table.Columns.Add(name, reader.GetFieldType(i) ?? typeof(object));
                    }
                    var values = new object[reader.FieldCount];
                    while (reader.Read())
                    {
                        reader.GetValues(values);
                        table.Rows.Add(values);
                    }
                }
                return table;
            });
        }

        public void Dispose() { }
    }

    public sealed class SqlCeDataAdapter : IDisposable
    {
        readonly SqlCeCommand selectCommand;

        public SqlCeDataAdapter(SqlCeCommand selectCommand) { this.selectCommand = selectCommand; }

        public int Fill(DataTable dataTable)
        {
            selectCommand.Fill(dataTable);
            // Returns all rows now in the table, not, as SqlCeDataAdapter.Fill does, only the rows
            // this call added.
            return dataTable.Rows.Count;
        }

        public void Dispose() { }
    }

    public sealed class SqlCeEngine : IDisposable
    {
        public SqlCeEngine() { }

        public SqlCeEngine(string connectionString) { LocalConnectionString = connectionString; }

        public string LocalConnectionString { get; set; }

        /// <summary>Creates the empty database file; its folder must exist.</summary>
        public void CreateDatabase()
        {
            using (var connection = new SqlCeConnection(LocalConnectionString)) connection.Open();
        }

        public void Dispose() { }
    }
}
