/*
 * Reads and writes the local SQL Server Compact store for task types (TaskMaster), individual
 * tasks (Tasks) and two flags in the Setting table, and finds Outlook task items in the default
 * Tasks folder. Every database method except DeleteLocalTaskMasters builds a parameterised
 * SqlCeCommand and hands it to Dal, which runs it; DeleteLocalTaskMasters opens its own connection
 * so it can use a transaction. Most methods catch every exception, log it and return 0, an empty
 * string, null or a default object, so callers see failure only as those values. GetAllTasks,
 * GetOpenDealTasks, GetDealTaskByEntryId and GetActiveTaskMaster have no catch and let exceptions
 * reach the caller. A task's Status is set to TaskStatus.Open on insert, to FollowUp by
 * UpdateTaskStatusFollowUp, and to 3 with a ClosedDate by UpdateTaskStatusNew.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlServerCe;
using Microsoft.Office.Interop.Outlook;
using OutlookAddIn3.Common;
using Exception = System.Exception;

namespace OutlookAddIn3.Classes
{
    /// <summary>
    /// All members are static and the class keeps no state of its own between calls.
    /// </summary>
    public class Task
    {
        /// <summary>
        /// Adds a task type only when no active row already has the same description. For example,
        /// if an active "Call" row has TaskId 4, InsertTaskType("Call") returns 4 and inserts
        /// nothing.
        /// </summary>
        public static long InsertTaskType(string taskDescription)
        {
           long taskId = ValidateTaskType(taskDescription);
            if (taskId > 0)
            {
                return taskId;
            }
            try
            {
                SqlCeCommand parameter = new SqlCeCommand();
                parameter.CommandText = "Insert Into TaskMaster(TaskDescription,IsActive)Values(@TaskDescription,@IsActive)";
                parameter.Parameters.AddWithValue("@TaskDescription", taskDescription);
                // New types are always stored active, so the next ValidateTaskType call with the
                // same text finds this row and no second copy is inserted.
                parameter.Parameters.AddWithValue("@IsActive", 1);
                // The result is whatever Dal.RunSqlReturnId yields; it stays 0 if the insert
                // throws.
                taskId = Dal.RunSqlReturnId(parameter); 
            }
            catch (Exception exception)
            {
                ExceptionLogging.LogException(exception.StackTrace + Environment.NewLine + exception.Message);
            }
            return taskId;
        }

        /// <summary>
        /// If the new description already belongs to an active type, that type's TaskId is returned
        /// and the row keyed by taskTypeId is left unchanged. Otherwise that row is renamed and the
        /// method returns what Dal.RunSql returns, or 0 if it throws.
        /// </summary>
        public static long UpdateTaskType(string taskDescription,long taskTypeId)
        {
            long taskId = ValidateTaskType(taskDescription);
            if (taskId > 0)
            {
                return taskId;
            }
            try
            {

                SqlCeCommand parameter = new SqlCeCommand();
                parameter.CommandText = "Update TaskMaster Set TaskDescription = @TaskDescription Where  TaskId = @TaskId";
                parameter.Parameters.AddWithValue("@TaskDescription", taskDescription);
                parameter.Parameters.AddWithValue("@TaskId", taskTypeId);
                taskId = Dal.RunSql(parameter);

            }
            catch (Exception exception)
            {
                ExceptionLogging.LogException(exception.StackTrace + Environment.NewLine + exception.Message);
            }
            return taskId;
        }

        /// <summary>
        /// Matches active TaskMaster rows by exact description and returns the TaskId of the first
        /// row in the result, or 0 when there is no match or the query throws. InsertTaskType and
        /// UpdateTaskType treat any value above 0 as "already exists".
        /// </summary>
        public static long ValidateTaskType(string taskDescription)
        {
            long taskId = 0;
            SqlCeCommand parameter = new SqlCeCommand();
            try
            {
                parameter.CommandText = "Select * from TaskMaster where TaskDescription = @TaskDescription and IsActive = @IsActive";
                parameter.Parameters.AddWithValue("@TaskDescription", taskDescription); 
                parameter.Parameters.AddWithValue("@IsActive", 1);
                DataTable dataTable = Dal.RunSqlReturnData(parameter);
                // Checking for the column keeps a result that lacks TaskId from throwing on the
                // indexer; such a result yields 0.
                if (dataTable.Rows.Count > 0 && dataTable.Columns.Contains("TaskId"))
                {
                    taskId = Convert.ToInt64(dataTable.Rows[0]["TaskId"]);
                }
               
            }
            catch (Exception exception)
            {
                ExceptionLogging.LogException(exception.StackTrace + Environment.NewLine + exception.Message);
            }
            return taskId;
        }

        /// <summary>
        /// Walks the default Outlook Tasks folder and returns the first item whose EntryID contains
        /// taskEntryId as a substring, not only as an exact match. It returns null when nothing
        /// matches or when the walk throws.
        /// </summary>
        public static TaskItem GetOutlookTaskByEntryId(string taskEntryId)
        {
            NameSpace outlookNameSpace = null;
            MAPIFolder taskFolder = null;
            Items taskItems = null;
            TaskItem outTask = null;

            try
            {
                outlookNameSpace = OutlookManager.GetOutlookManagerInstanse().Application.GetNamespace("MAPI");
                taskFolder = outlookNameSpace.GetDefaultFolder(OlDefaultFolders.olFolderTasks);
                taskItems = taskFolder.Items;

                // The foreach casts every item to _TaskItem. An item that is not a task throws;
                // the catch logs it and null is returned.
                foreach (_TaskItem item in taskItems)
                {
                    if (item.EntryID.Contains(taskEntryId))
                    {
                        outTask = (TaskItem)item;
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                ExceptionLogging.LogException(exception.StackTrace + Environment.NewLine + exception.Message);
            }
            finally
            {
                // The Items, folder and namespace wrappers are released in finally whether or not
                // a match was found. The matched item is not released here, so it stays usable by
                // the caller.
                if (taskItems != null && System.Runtime.InteropServices.Marshal.IsComObject(taskItems)) System.Runtime.InteropServices.Marshal.ReleaseComObject(taskItems);
                if (taskFolder != null && System.Runtime.InteropServices.Marshal.IsComObject(taskFolder)) System.Runtime.InteropServices.Marshal.ReleaseComObject(taskFolder);
                if (outlookNameSpace != null && System.Runtime.InteropServices.Marshal.IsComObject(outlookNameSpace)) System.Runtime.InteropServices.Marshal.ReleaseComObject(outlookNameSpace);
            }

            return outTask;
        } 

        /// <summary>
        /// The left join keeps tasks whose ProductId has no Products row, with a null ProductName.
        /// The inner joins drop any task whose type or deal row is missing.
        /// </summary>
        public static DataTable GetAllTasks()
        {
            SqlCeCommand parameter = new SqlCeCommand();
            parameter.CommandText = "Select Tasks.TaskId,Tasks.DealId,Deals.AccountName,OutlookTaskEntryId,Status,TargetDate,CreatedDate,Products.ProductName ,TaskMaster.TaskDescription from Tasks  left Join Products on Products.ProductId = Tasks.ProductId " +
                " Inner Join TaskMaster on TaskMaster.TaskId = Tasks.TaskTypeId  Inner Join Deals on Deals.DealId = Tasks.DealId";
            return  Dal.RunSqlReturnData(parameter);
        }

        public static DataTable GetOpenDealTasks()
        {
            SqlCeCommand parameter = new SqlCeCommand();
            // Rows with CloudTaskId set are excluded, so a row leaves this result once
            // UpdateCloudTaskId gives it a cloud id. Rows written by InsertCloudTasks never appear
            // here.
            parameter.CommandText = "Select TaskId,TaskTypeId,DealId,ContactId,TargetDate,CreatedDate,ProductId  from Tasks where Tasks.Status = 1 and CloudTaskId is Null";
            return Dal.RunSqlReturnData(parameter);
        }

        public static DataTable GetDealTaskByEntryId(string taskEntryId)
        {
            SqlCeCommand parameter = new SqlCeCommand();
            // Uses an exact EntryID match, unlike the substring test in GetOutlookTaskByEntryId.
            // Rows that UpdateTaskStatusNew has set to 3 are left out.
            parameter.CommandText = "Select * from Tasks  where OutlookTaskEntryId = @OutlookTaskEntryId and Status < 3";
            parameter.Parameters.AddWithValue("@OutlookTaskEntryId", taskEntryId);
            return Dal.RunSqlReturnData(parameter);
        }

        /// <summary>
        /// Stores an Outlook item's EntryID on a Tasks row so GetDealTaskByEntryId can later find
        /// the row from that item. It returns what Dal.RunSql returns, or 0 if it throws.
        /// </summary>
        public static int UpdateTaskEntryId(long taskId,string taskEntryId)
        {
            int id = 0;
            SqlCeCommand parameter = new SqlCeCommand();
            try
            {
                parameter.CommandText = "Update Tasks set OutlookTaskEntryId = @OutlookTaskEntryId  Where  TaskId = @TaskId";
                parameter.Parameters.AddWithValue("@OutlookTaskEntryId", taskEntryId);
                parameter.Parameters.AddWithValue("@TaskId", taskId);
                id = Dal.RunSql(parameter);
            }
            catch (Exception exception)
            {
                ExceptionLogging.LogException(exception.StackTrace + Environment.NewLine + exception.Message);
            }
            return id;
        }

        /// <summary>
        /// Returns the description for the given TaskId whether or not the type is active. It
        /// returns an empty string when there is no such row or the query throws.
        /// </summary>
        public static string GetTaskTypeById(int id)
        {
            try
            {
                SqlCeCommand command = new SqlCeCommand();
                command.CommandText = "Select * from TaskMaster where TaskId = @TaskId";
                command.Parameters.AddWithValue("@TaskId", id);
                DataTable dt = Dal.RunSqlReturnData(command);
                if (dt.Rows.Count > 0)
                {
                    return dt.Rows[0]["TaskDescription"].ToString();
                }
            }
            catch (Exception exception)
            {
                ExceptionLogging.LogException(exception.StackTrace + Environment.NewLine + exception.Message);
            }
            return string.Empty;
        }

        public static DataTable GetActiveTaskMaster()
        {
            SqlCeCommand command = new SqlCeCommand();
            // TaskId is renamed to TaskTypeId so the result uses the same column name as
            // Tasks.TaskTypeId.
            command.CommandText = "SELECT [TaskId] as  TaskTypeId,[TaskDescription] FROM [TaskMaster] where IsActive=1";
            return Dal.RunSqlReturnData(command);

        }

        /// <summary>
        /// Sets Status to 3 and ClosedDate to the local current time. After this,
        /// GetDealTaskByEntryId no longer returns the row.
        /// </summary>
        public static int UpdateTaskStatusNew(long taskId)
        {
            int id = 0;
            SqlCeCommand parameter = new SqlCeCommand();
            try
            {
                parameter.CommandText = "Update Tasks set Status = @Status,ClosedDate = @ClosedDate  Where  TaskId=@TaskId";
                parameter.Parameters.AddWithValue("@TaskId", taskId);
                parameter.Parameters.AddWithValue("@Status", 3);
                parameter.Parameters.AddWithValue("@ClosedDate", DateTime.Now);
                id = Dal.RunSql(parameter);
            }
            catch (Exception exception)
            {
                ExceptionLogging.LogException(exception.StackTrace + Environment.NewLine + exception.Message);
            }
            return id;
        }

        /// <summary>
        /// Inserts an open task stamped with the current local time as CreatedDate. CloudTaskId is
        /// left unset until UpdateCloudTaskId fills it. The result comes from Dal.RunSqlReturnId,
        /// or is 0 if the insert throws.
        /// </summary>
        public static long InsertContactTasks(long taskTypeId, string contactEntryId, DateTime targetDate, long productId, long dealId)
        {
            long id = 0;
            SqlCeCommand parameter = new SqlCeCommand();
            try
            {
                parameter.CommandText = "Insert into Tasks(TaskTypeId,ContactId,TargetDate,CreatedDate,ProductId,DealId,Status)  Values(@TaskTypeId,@ContactId,@TargetDate,@CreatedDate,@ProductId,@DealId,@Status)";
                parameter.Parameters.AddWithValue("@DealId", dealId);
                parameter.Parameters.AddWithValue("@ProductId", productId);
                parameter.Parameters.AddWithValue("@CreatedDate", DateTime.Now);
                parameter.Parameters.AddWithValue("@TargetDate", targetDate);
                parameter.Parameters.AddWithValue("@ContactId", contactEntryId);
                parameter.Parameters.AddWithValue("@TaskTypeId", taskTypeId);
                parameter.Parameters.AddWithValue("@Status", (int)ServiceReference1.TaskStatus.Open);
                id = Dal.RunSqlReturnId(parameter);
            }
            catch (Exception exception)
            {
                ExceptionLogging.LogException(exception.StackTrace + Environment.NewLine + exception.Message);
            }
            return id;
        }

        /// <summary>
        /// A null targetDate leaves TargetDate as it is. Any other value is converted and stored.
        /// ProductId and LastModifiedDate are written in both cases.
        /// </summary>
        public static int UpdateContactTask(Object targetDate, long productId, long taskId)
        {
            int id = 0;
            SqlCeCommand parameter = new SqlCeCommand();
            try
            {
                if (targetDate != null)
                {
                    parameter.CommandText = "Update Tasks set ProductId = @ProductId,TargetDate = @TargetDate,LastModifiedDate =@LastModifiedDate  Where TaskId= @TaskId";
                    // A value that Convert.ToDateTime cannot convert throws here; the catch logs
                    // it and 0 is returned without running any update.
                    parameter.Parameters.AddWithValue("@TargetDate", Convert.ToDateTime(targetDate));
                }
                else
                {
                    parameter.CommandText = "Update Tasks set ProductId = @ProductId,LastModifiedDate =@LastModifiedDate  Where TaskId= @TaskId";
                }
                parameter.Parameters.AddWithValue("@TaskId", taskId);
                parameter.Parameters.AddWithValue("@ProductId", productId);
                parameter.Parameters.AddWithValue("@LastModifiedDate", DateTime.Now);
                id = Dal.RunSql(parameter);
            }
            catch (Exception exception)
            {
                ExceptionLogging.LogException(exception.StackTrace + Environment.NewLine + exception.Message);
            }
            return id;
        }

        public static string GetTaskMasterUploadStatus()
        {
            SqlCeCommand command = new SqlCeCommand();
            string status = string.Empty;
            try
            {
                // Returns the stored text as it is, for example "False" after DiscardTaskUpload.
                // It returns an empty string if the key is missing or the read throws.
                command.CommandText = "Select Value from Setting where [Key] ='TaskMasterUpload'";
                DataTable dtStatus = Dal.RunSqlReturnData(command);
                if (dtStatus.Rows.Count > 0)
                {
                    status = dtStatus.Rows[0]["Value"].ToString();
                }
            }
            catch (Exception ec)
            {
                ExceptionLog.LogException(ec.Message + Environment.NewLine + ec.Message);
            }
            return status;
        }

        public static void DiscardTaskUpload()
        {
            SqlCeCommand command = new SqlCeCommand();
            try
            {
                // This only updates an existing row. If no 'TaskMasterUpload' row exists, nothing
                // is written.
                command.CommandText = "Update Setting set Value = 'False' where [Key] ='TaskMasterUpload'";
                Dal.RunSql(command);
            }
            catch (Exception ec)
            {
                ExceptionLog.LogException(ec.Message + Environment.NewLine + ec.Message);
            }
        }

        public static void DisableTaskMasterAddButton()
        {
            SqlCeCommand command = new SqlCeCommand();
            try
            {
                // Writes the flag that GetTaskMasterAddStatus reads. As with DiscardTaskUpload, it
                // changes nothing if the key row does not exist.
                command.CommandText = "Update Setting set Value = 'False' where [Key] ='TaskMasterAdd'";
                Dal.RunSql(command);
            }
            catch (Exception ec)
            {
                ExceptionLog.LogException(ec.Message + Environment.NewLine + ec.Message);
            }
        }

        /// <summary>
        /// Empties TaskMaster by dropping the table and creating it again inside one transaction,
        /// which also restarts the TaskId identity at 1. It returns true only after the commit
        /// succeeds.
        /// </summary>
        public static bool DeleteLocalTaskMasters()
        {
            SqlCeCommand command = new SqlCeCommand();
            SqlCeConnection connection = new SqlCeConnection();
            SqlCeTransaction transaction = null;
            bool succeeded = false;
            try
            {
                connection.ConnectionString = ConnectionManager.GetConnnectionString();
                connection.Open();
                // The command is given both the transaction and the connection before it runs, so
                // both statements run on this connection inside the one transaction.
                transaction = connection.BeginTransaction();
                command.Transaction = transaction;
                command.Connection = connection;
                command.CommandText = "Drop Table TaskMaster";
                command.ExecuteNonQuery();
                // The recreated columns must keep the names the other methods query: TaskId,
                // TaskDescription and IsActive.
                command.CommandText = "CREATE TABLE TaskMaster" +
                                            "(" +
                                                "[TaskId] [bigint] IDENTITY(1,1) NOT NULL," +
                                                "[TaskDescription] [nvarchar](500) NOT NULL," +
                                                "[IsActive] [smallint] NULL" +
                                            ")";
                command.ExecuteNonQuery();
                transaction.Commit();
                succeeded = true;
            }
            catch (Exception exception)
            {
                // The transaction is null if opening the connection or starting the transaction
                // failed; in that case there is nothing to roll back.
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                ExceptionLogging.LogException(exception.StackTrace + Environment.NewLine + exception.Message);
            }
            finally
            {
                // The connection is closed whether the commit succeeded or the catch ran.
                connection.Close();
            }
            return succeeded;
        }

        /// <summary>
        /// Unlike InsertTaskType, this does not check for duplicates and takes IsActive from the
        /// caller. It returns what Dal.RunSql returns, not a value from RunSqlReturnId.
        /// </summary>
        public static int CreateTaskType(string taskDescription,bool isActive)
        {
            int taskId = 0;
            try
            {
                SqlCeCommand parameter = new SqlCeCommand();
                parameter.CommandText = "INSERT INTO TaskMaster(TaskDescription,IsActive) VALUES(@TaskDescription,@IsActive)";
                parameter.Parameters.AddWithValue("@TaskDescription", taskDescription);
                parameter.Parameters.AddWithValue("@IsActive", isActive);
                taskId = Dal.RunSql(parameter);
            }
            catch (Exception exception)
            {
                ExceptionLogging.LogException(exception.StackTrace + Environment.NewLine + exception.Message);
            }
            return taskId;
        }

        public static string GetTaskMasterAddStatus()
        {
            SqlCeCommand command = new SqlCeCommand();
            string status = string.Empty;
            try
            {
                // Reads the flag that DisableTaskMasterAddButton sets to 'False'. It returns an
                // empty string if the key is missing or the read throws.
                command.CommandText = "Select Value from Setting where [Key] ='TaskMasterAdd'";
                DataTable dtStatus = Dal.RunSqlReturnData(command);
                if (dtStatus.Rows.Count > 0)
                {
                    status = dtStatus.Rows[0]["Value"].ToString();
                }
            }
            catch (Exception ec)
            {
                ExceptionLog.LogException(ec.Message + Environment.NewLine + ec.Message);
            }
            return status;
        }

        /// <summary>
        /// Fills only Status and TargetDate on the returned object. When no row matches or the read
        /// throws, a default-constructed Task is returned, never null.
        /// </summary>
        public static ServiceReference1.Task GetTaskStatusById(long taskId)
        {
            SqlCeCommand command = new SqlCeCommand();
            ServiceReference1.Task taskMaster = new ServiceReference1.Task();
            try
            {
                command.CommandText = "Select Status,TargetDate from Tasks  Where TaskId = @TaskId";
                command.Parameters.AddWithValue("@TaskId", taskId);
                DataTable dtStatus = Dal.RunSqlReturnData(command);
                if (dtStatus.Rows.Count > 0)
                {
                    taskMaster.Status = (ServiceReference1.TaskStatus)dtStatus.Rows[0]["Status"];
                    taskMaster.TargetDate = Convert.ToDateTime(dtStatus.Rows[0]["TargetDate"]);
                }
            }
            catch (Exception ec)
            {
                ExceptionLog.LogException(ec.Message + Environment.NewLine + ec.Message);
            }
            return taskMaster;

        }

        public static int UpdateTaskStatusFollowUp(long taskId, DateTime dueDate)
        {
            int id = 0;
            SqlCeCommand parameter = new SqlCeCommand();
            try
            {
                // Changes the status to FollowUp and moves TargetDate to dueDate in one statement.
                // ClosedDate is left untouched.
                parameter.CommandText = "Update Tasks set Status = @Status,TargetDate = @TargetDate  Where  TaskId=@TaskId";
                parameter.Parameters.AddWithValue("@TaskId", taskId);
                parameter.Parameters.AddWithValue("@Status", ServiceReference1.TaskStatus.FollowUp);
                parameter.Parameters.AddWithValue("@TargetDate", dueDate);
                id = Dal.RunSql(parameter);
            }
            catch (Exception exception)
            {
                ExceptionLogging.LogException(exception.StackTrace + Environment.NewLine + exception.Message);
            }
            return id;
        }

        /// <summary>
        /// outlookTaskId is the local Tasks.TaskId key; cloudTaskId is the value stored alongside
        /// it.
        /// </summary>
        public static int UpdateCloudTaskId(long cloudTaskId, long outlookTaskId)
        {
            int id = 0;
            SqlCeCommand parameter = new SqlCeCommand();
            try
            {
                parameter.CommandText = "Update Tasks set CloudTaskId = @CloudTaskId  Where  TaskId=@TaskId";
                parameter.Parameters.AddWithValue("@TaskId", outlookTaskId);
                parameter.Parameters.AddWithValue("@CloudTaskId", cloudTaskId);
                id = Dal.RunSql(parameter);
            }
            catch (Exception exception)
            {
                ExceptionLogging.LogException(exception.StackTrace + Environment.NewLine + exception.Message);
            }
            return id;
        }

        /// <summary>
        /// Same as InsertContactTasks except that CloudTaskId is written at insert, so the row is
        /// already linked to its cloud task.
        /// </summary>
        public static long InsertCloudTasks(long taskTypeId, string contactEntryId, DateTime targetDate, long productId, long dealId, long cloudTaskId)
        {
            long id = 0;
            SqlCeCommand parameter = new SqlCeCommand();
            try
            {
                parameter.CommandText = "Insert into Tasks(TaskTypeId,ContactId,TargetDate,CreatedDate,ProductId,DealId,Status,CloudTaskId)  Values(@TaskTypeId,@ContactId,@TargetDate,@CreatedDate,@ProductId,@DealId,@Status,@CloudTaskId)";
                parameter.Parameters.AddWithValue("@DealId", dealId);
                parameter.Parameters.AddWithValue("@ProductId", productId);
                parameter.Parameters.AddWithValue("@CreatedDate", DateTime.Now);
                parameter.Parameters.AddWithValue("@TargetDate", targetDate);
                parameter.Parameters.AddWithValue("@ContactId", contactEntryId);
                parameter.Parameters.AddWithValue("@TaskTypeId", taskTypeId);
                parameter.Parameters.AddWithValue("@Status", (int)ServiceReference1.TaskStatus.Open);
                parameter.Parameters.AddWithValue("@CloudTaskId", cloudTaskId);
                id = Dal.RunSqlReturnId(parameter);
            }
            catch (Exception exception)
            {
                ExceptionLogging.LogException(exception.StackTrace + Environment.NewLine + exception.Message);
            }
            return id;
        } 
    }
}
