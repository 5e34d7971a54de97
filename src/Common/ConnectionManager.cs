/*
 * Builds the connection string for a SQL Server Compact file under the user's roaming application
 * data folder, and brings that database into shape at startup. With no file present, it creates
 * the folder and the database, then runs a schema script split into batches on GO. With a file
 * present, it upgrades in steps: a missing LastSynchedOn column on Deals triggers the first
 * upgrade, and a missing ProductUpload row in Setting triggers the second. Each upgrade also
 * rewrites version rows in Setting, and seed labels are then rewritten. VerifyDatabaseExists logs
 * any exception instead of throwing it.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlServerCe;
using System.Configuration;
using OutlookAddIn3.Classes;

namespace OutlookAddIn3.Common
{
    public class ConnectionManager
    {
        #region Connection String
        /// <summary>
        /// The folder is looked up on each call, so the path follows whichever user runs the
        /// add-in; no other connection options are set.
        /// </summary>
        public static string GetConnnectionString()
        {
              string startupPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
 
               string Connstr = "Data Source=" + startupPath + "\\TeldatroCRM\\Databases\\CrmDB.SDF";

              return (Connstr);
        }
        #endregion


        #region Verify Database Exists
        /// <summary>
        /// The method creates database if it does not exists
        /// </summary>
        /// <returns></returns>
        public static void VerifyDatabaseExists()
        {
            // Any exception from creating, upgrading or reseeding ends here and is only logged, so
            // startup goes on with whatever state the database reached.
            try
            {
                string connectionString = GetConnnectionString();
                // The connection is never opened. It is used only to read the file path from
                // Database, and whether that file exists decides between creating and upgrading.
                using (SqlCeConnection cn = new SqlCeConnection(connectionString))
                {
                    //create db if does not exists
                    if (!File.Exists(cn.Database))
                    {
                        using (SqlCeEngine en = new SqlCeEngine(connectionString))
                        {
                          
                          // CreateDatabase needs the target folder to exist, so it is built first.
                          // This path repeats the one in GetConnnectionString, and the two must be
                          // changed together.
                          string folderPath= System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)+"\\TeldatroCRM\\Databases";
                          if (!Directory.Exists(folderPath))
                          {
                              Directory.CreateDirectory(folderPath);
                          }
                            en.LocalConnectionString = connectionString;
                            en.CreateDatabase();


                            //Create db objects
                            CreateInitialDatabaseObjects(connectionString);
                        }
                    }
                    else
                    {
                        // Every row of Deals is read only to inspect its columns. A table without
                        // LastSynchedOn is taken as the oldest schema and gets the first upgrade,
                        // because the ALTER there would fail if the column already existed.
                        string strSql1 = "select * from  Deals";
                        SqlCeCommand cmdTemp = new SqlCeCommand();
                        cmdTemp.CommandText = strSql1;
                        DataTable dtTemp = Classes.Dal.RunSqlReturnData(cmdTemp);
                        if (dtTemp != null)
                        {
                            if (!dtTemp.Columns.Contains("LastSynchedOn"))
                            {
                                UpdateDBVersion1_0_0_0();

                            }

                        }


                        // A ProductUpload row marks the second upgrade. The two checks run one
                        // after the other, so a database on the oldest schema can pass through
                        // both upgrades in a single start.
                        cmdTemp.CommandText = "select * from  Setting where [key] ='ProductUpload'";
                        dtTemp = Classes.Dal.RunSqlReturnData(cmdTemp);
                        if (dtTemp.Rows.Count == 0)
                        {
                            ConnectionManager.UpdateDBVersion1_0_0_1();

                        }

                        // Runs only for a database that already existed, not right after a fresh
                        // creation.
                        UpdateSeedValues();

                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionLog.LogException(ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
        }


        /// <summary>
        /// Overwrites the display text of row 1 in two seed tables, reusing one command by swapping
        /// its text. Repeating these updates leaves the same values, so running them on each start
        /// changes nothing further.
        /// </summary>
        public static void UpdateSeedValues()
        {
            SqlCeCommand cmdSql = new SqlCeCommand();
            cmdSql.CommandText = "Update Seed_QuoteVSBudget Set QuoteVSBudgetValue = 'Too High' where QuoteVSBudgetId = 1";
            Dal.RunSql(cmdSql);

            cmdSql.CommandText = "Update Seed_SolutionRating Set SolutionRatingValue = 'Same as Competition' where SolutionRatingId = 1";
            Dal.RunSql(cmdSql);
        }
        private static void UpdateDBVersion1_0_0_0()
        {
            SqlCeCommand cmdSql = new SqlCeCommand();
            cmdSql.CommandText = "Alter table Deals Add LastSynchedOn DateTime null";
            Dal.RunSql(cmdSql);
            string strSql = "Update Setting set [value]='" + "1.0.0.1" + "'  where [key]='" + "DatabaseVersion" + "'";
            cmdSql.CommandText = strSql;
            Dal.RunSql(cmdSql);
            UpdateApplictionVersion1_0_0_0();
        }

        private static void UpdateApplictionVersion1_0_0_0()
        {
            SqlCeCommand cmdSql = new SqlCeCommand();
            string strSql = "update Setting set [value]='" + "1.0.0.1" + "'  where [key]='" + "Version" + "'";
            string strSql1 = "update Setting set [value]='" + "2" + "'  where [key]='" + "VersionNumber" + "'";
            cmdSql.CommandText = strSql;
            Dal.RunSql(cmdSql);
            cmdSql.CommandText = strSql1;
            Dal.RunSql(cmdSql);
        }


        /// <summary>
        /// An instance method because it reads the version from this object's type's assembly;
        /// UpdateDBVersion1_0_0_1 creates an instance to call it.
        /// </summary>
        private void UpdateApplictionVersion()
        {
            SqlCeCommand cmdSql = new SqlCeCommand();
            string[] s;
            string version = string.Empty;
            string versionNumber = string.Empty;
            try
            {
                // ToString(4) gives all four parts, for example 1.0.0.5. The last piece after
                // splitting on '.' becomes VersionNumber, here 5. If this step fails, both strings
                // stay empty and are still written below.
                versionNumber = this.GetType().Assembly.GetName().Version.ToString(4);
                s = versionNumber.Split('.');
                version = s[s.Length - 1];

            }
            catch (Exception ex1)
            {
                ExceptionLog.LogException(ex1.Message + System.Environment.NewLine + ex1.StackTrace);
            }
            // Each update has its own try, so a failure writing Version does not stop
            // VersionNumber from being written.
            try
            {
                // The value goes in as a parameter while the key stays a literal. Parameters is
                // cleared because the same command is reused for the second update.
                cmdSql.CommandText = "update Setting set [value]=@value  where [key]='" + "Version" + "'";
                cmdSql.Parameters.Clear();
                cmdSql.Parameters.AddWithValue("@value", versionNumber);
                Dal.RunSql(cmdSql);
            }
            catch (Exception ex1)
            {
                ExceptionLog.LogException(ex1.Message + System.Environment.NewLine + ex1.StackTrace);
            }

            try
            {
                cmdSql.CommandText = "update Setting set [value]=@value  where [key]='" + "VersionNumber" + "'";
                cmdSql.Parameters.Clear();
                cmdSql.Parameters.AddWithValue("@value", version);
                Dal.RunSql(cmdSql);
            }
            catch (Exception ex1)
            {
                ExceptionLog.LogException(ex1.Message + System.Environment.NewLine + ex1.StackTrace);
            }

        }
        /// <summary>
        /// Runs the full schema script as separate batches, split on the text GO, over one opened
        /// connection. A failed batch is logged and skipped so the rest still run. An empty piece,
        /// such as the text after a trailing GO, fails and is logged the same way. i counts only
        /// the batches that succeeded.
        /// </summary>
        private static void CreateInitialDatabaseObjects(string connectionString)
        {
            int i = 0;
            try
            {
                //get database schema script
                string script = Classes.Script.GetSchema();

                string[] Delimeter = { "GO" };
                string[] scriptArray = script.Split(Delimeter, StringSplitOptions.None);

                //create objects
                SqlCeConnection cnn = new SqlCeConnection();
                SqlCeCommand cmd = new SqlCeCommand();

                cnn.ConnectionString = GetConnnectionString();
                cmd.Connection = cnn;
                cnn.Open();

                foreach (string str in scriptArray)
                {
                    try
                    {
                        cmd.CommandText = str;
                        cmd.ExecuteNonQuery();
                        i++;
                    }
                    catch (Exception ex)
                    {
                        ExceptionLog.LogException(ex.Message);
                    }
                }
                cnn.Close();

            }
            #region exception block
            catch (Exception ex)
            {
                ExceptionLog.LogException(ex.Message);
            } 
            #endregion
        }

        private static void UpdateDBVersion1_0_0_1()
        {
            
            int i = 0;
            try
            {
                //get database Alter table script
                string script = Classes.Script.GetAlterSchemaVersion1_0_0_1();

                string[] Delimeter = { "GO" };
                string[] scriptArray = script.Split(Delimeter, StringSplitOptions.None);

                //create objects
                SqlCeConnection cnn = new SqlCeConnection();
                SqlCeCommand cmd = new SqlCeCommand();

                cnn.ConnectionString = GetConnnectionString();
                cmd.Connection = cnn;
                cnn.Open();

                foreach (string str in scriptArray)
                {
                    try
                    {
                        cmd.CommandText = str;
                        cmd.ExecuteNonQuery();
                        i++;
                    }
                    catch (Exception ex)
                    {
                        ExceptionLog.LogException(ex.Message + System.Environment.NewLine + ex.StackTrace);
                    }
                }
                cnn.Close();
                // The version is recorded however many batches failed, since each failure above
                // was only logged.
                string strSql = "update Setting set [value]='" + "1.0.0.2" + "'  where [key]='" + "DatabaseVersion" + "'";
                cmd.CommandText = strSql;
                Dal.RunSql(cmd);

                // An instance is created only because UpdateApplictionVersion is not static.
                ConnectionManager cmconnection = new ConnectionManager();
                cmconnection.UpdateApplictionVersion();

            }
            #region exception block
            catch (Exception ex)
            {
                ExceptionLog.LogException(ex.Message + System.Environment.NewLine + ex.StackTrace);
            } 
            #endregion
        }


        #endregion
    }
}
