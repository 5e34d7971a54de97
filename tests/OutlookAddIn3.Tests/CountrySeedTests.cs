/*
 * Checks that BL.CreateCountrySeed adds to the local country seed only by reading from a SQL
 * Server database. With no server running it throws SqlException and leaves the table unchanged.
 * With a server process running it adds five rows, Japan/JP among them.
 */
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using OutlookAddIn3.Common;
using OutlookAddIn3.Sync;
using Xunit;

namespace OutlookAddIn3.Tests
{
    public class CountrySeedTests
    {
        public CountrySeedTests() { World.Reset(); }

        static string[] Countries()
        {
            // Each row is flattened to "Name/Code", so the before and after lists compare as plain
            // strings.
            return DealBL.GetCountrySeed().Rows.Cast<DataRow>().Select(r => r["Name"] + "/" + r["Code"]).ToArray();
        }

        [Fact]
        public void CountriesComeFromTheServerDatabaseOnlyWhileItRuns()
        {
            string[] before = Countries();
            Assert.ThrowsAny<System.Data.SqlClient.SqlException>(() => BL.CreateCountrySeed());
            Assert.Equal(before, Countries());

            // The failed attempt would otherwise block the connection pool for a few seconds.
            System.Data.SqlClient.SqlConnection.ClearAllPools();
            string data = Path.Combine(Path.GetTempPath(), "server-" + System.Guid.NewGuid().ToString("N") + ".db");
            // A unique temp data file for each run keeps the server from reusing earlier data.
            Process server = World.Start(Path.Combine("stubs", "SqlServer", "bin", "Debug", "net48", "SqlServerStandIn.exe"), "14330 \"" + data + "\"");
            try
            {
                BL.CreateCountrySeed();
            }
            finally
            {
                // Killed in finally, so a failing seed call does not leave the server process
                // running.
                server.Kill();
                server.WaitForExit();
            }

            string[] after = Countries();
            Assert.Equal(before.Length + 5, after.Length);
            Assert.Contains("Japan/JP", after);
        }
    }
}
