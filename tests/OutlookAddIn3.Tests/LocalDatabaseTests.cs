/*
 * Checks the local database that World.Reset prepares: its seed rows and settings, its upgrade
 * from an older schema, and the Product and Task helpers that read and write it. Most tests chain
 * helper calls so that each returned id feeds the next call. The asserted ids and counts therefore
 * trace one sequence of inserts, updates and deletes. The return conventions are: 1 for one row
 * changed, an existing id for a refused duplicate, and 0 when nothing happened.
 */
using System;
using System.Data;
using System.Linq;
using OutlookAddIn3.Classes;
using OutlookAddIn3.Common;
using Xunit;

namespace OutlookAddIn3.Tests
{
    public class LocalDatabaseTests
    {
        public LocalDatabaseTests() { World.Reset(); }

        static string Setting(string key)
        {
            // Rows[0] throws when the key is absent, so a missing setting fails the test.
            return World.Sql("select [value] from Setting where [key] = '" + key + "'").Rows[0][0].ToString();
        }

        [Fact]
        public void FirstStartCreatesTheDatabaseWithItsSeedRows()
        {
            Assert.True(System.IO.File.Exists(World.DatabaseFile));
            Assert.Equal("1.0.0.2", Setting("DatabaseVersion"));
            Assert.Equal("True", Setting("ProductUpload"));
            Assert.Equal(new[] { "Open", "Dropped", "Lost", "Won" }, DealBL.GetDealStatusSeed().Rows.Cast<DataRow>().Select(r => r["DealStatusName"].ToString()));
            // The first solution rating row has id 0.
            Assert.Equal(0, Convert.ToInt32(DealBL.GetSolutionRatingSeed().Rows[0]["SolutionRatingId"]));
            Assert.Contains("India", DealBL.GetCountrySeed().Rows.Cast<DataRow>().Select(r => r["Name"].ToString()));
        }

        [Fact]
        public void ALaterStartUpgradesAnOlderDatabase()
        {
            foreach (var sql in new[] { "Drop Table Products", "Drop Table ProductCategory", "Drop Table TaskMaster", "Drop Table Tasks", "Delete from Setting where [key] not in ('DatabaseVersion','Version','VersionNumber')", "Alter Table Deals Drop Column LastSynchedOn", "Update Setting set [value] = '1.0.0.0'", "Update Seed_SolutionRating set SolutionRatingValue = 'x'" })
            {
                Dal.RunSql(new System.Data.SqlServerCe.SqlCeCommand(sql));
            }

            // Run against the downgraded file, which triggers the upgrade.
            ConnectionManager.VerifyDatabaseExists();

            Assert.Equal("1.0.0.2", Setting("DatabaseVersion"));
            // The Version setting takes the add-in assembly's four-part version.
            Assert.Equal(typeof(ThisAddIn).Assembly.GetName().Version.ToString(4), Setting("Version"));
            Assert.Equal("2", Setting("VersionNumber"));
            Assert.Equal("True", Setting("TaskMasterAdd"));
            Assert.True(World.Sql("select * from Deals").Columns.Contains("LastSynchedOn"));
            // The dropped Products table comes back empty.
            Assert.Equal(0, World.Sql("select * from Products").Rows.Count);
            Assert.Equal("Same as Competition", World.Sql("select SolutionRatingValue from Seed_SolutionRating where SolutionRatingId = 1").Rows[0][0]);
        }

        [Fact]
        public void ProductCatalogueKeepsOneProductPerName()
        {
            long category = Product.InsertProductCategory("Hardware");
            Assert.True(category > 0);
            // A second insert of the same name returns the existing id instead of adding a row.
            Assert.Equal(category, Product.InsertProductCategory("Hardware"));
            long router = Product.InsertProduct("Router", category, 120m);
            Assert.Equal(router, Product.InsertProduct("Router", category, 99m));
            long cable = Product.InsertProduct("Cable", category, 5m);
            // Renaming cable to a name another product already has is refused; the call returns
            // that product's id.
            Assert.Equal(router, Product.UpdateProduct("Router", cable, 6m));
            // A rename to a free name returns 1, for one row updated.
            Assert.Equal(1, Product.UpdateProduct("Patch cable", cable, 6m));
            Assert.Equal(cable, Product.ValidateProduct("Patch cable"));
            // Keeping the name and changing only the price also returns 1, and the price 7 is
            // stored.
            Assert.Equal(1, Product.UpdateProduct("Patch cable", cable, 7m));
            Assert.Equal(7m, Convert.ToDecimal(World.Sql("select PricePerUnit from Products where ProductId = " + cable).Rows[0][0]));
            Assert.Equal(1, Product.UpdateProductCategory("Network", category));
            Assert.Equal("Network", Product.GetAllProducts().Rows[0]["ProductCategoryName"]);
            // The list begins with a "Select Product" row, followed by the products.
            Assert.Equal(new[] { "Select Product", "Router", "Patch cable" }, Product.GetProductList().Rows.Cast<DataRow>().Select(r => r["ProductName"].ToString()));
            Assert.Single(Product.GetAllProductCategories().Rows);
            Assert.Single(Product.GetProductCategoryTable().Rows);
            // True only when a row was deleted, so the second call is false.
            Assert.True(Product.DeleteProduct(router));
            Assert.False(Product.DeleteProduct(router));
            Assert.Single(Product.GetProductTable().Rows);
        }

        [Fact]
        public void RebuiltProductTablesTakeRowsWithTheirIdsAndTheFlagsTurnOff()
        {
            Product.InsertProduct("Router", Product.InsertProductCategory("Hardware"), 120m);
            Assert.True(Product.DeleteAllProducts());
            Assert.Empty(Product.GetProductTable().Rows);
            // The Create* calls insert with the ids given (40, 70); later lookups return those
            // ids.
            Assert.Equal(1, Product.CreateProductCategory(40, "Cloud", null));
            Assert.Equal(1, Product.CreateProduct(70, "Backup", 40, 10m, ""));
            // After this rebuild, InsertProduct returns 0.
            Assert.Equal(0, Product.InsertProduct("Storage", 40, 1m));
            Assert.Equal(70L, Product.ValidateProduct("Backup"));
            // An empty description is stored as DBNull.
            Assert.Equal(DBNull.Value, Product.GetProductTable().Rows[0]["ProductDescription"]);

            // The flags are stored as the strings "True" and "False", and the two calls below turn
            // both off.
            Assert.Equal("True", Product.GetProductAddStatus());
            Product.DisableProductAddButton();
            Product.DiscardProductUpload();
            Assert.Equal("False", Product.GetProductAddStatus());
            Assert.Equal("False", Product.GetProductUploadStatus());

            Dal.RunSql(new System.Data.SqlServerCe.SqlCeCommand("Drop Table Products"));
            // With Products dropped, GetProductTable throws, while GetAllProducts returns null.
            Assert.ThrowsAny<Exception>(() => Product.GetProductTable());
            Assert.Null(Product.GetAllProducts());
        }

        [Fact]
        public void TaskTypesStayUniqueAmongActiveOnes()
        {
            long call = Task.InsertTaskType("Call");
            // A duplicate task type name returns the existing id, as product categories do.
            Assert.Equal(call, Task.InsertTaskType("Call"));
            Assert.Equal(1, Task.CreateTaskType("Visit", false));
            // "Visit" was created inactive, and ValidateTaskType finds only active types, so it
            // returns 0.
            Assert.Equal(0, Task.ValidateTaskType("Visit"));
            // Renaming id 99 to "Call" is refused with the id of the active type that owns the
            // name.
            Assert.Equal(call, Task.UpdateTaskType("Call", 99));
            Assert.Equal(1, Task.UpdateTaskType("Phone call", call));
            Assert.Equal("Phone call", Task.GetTaskTypeById((int)call));
            // An unknown id gives an empty string.
            Assert.Equal(string.Empty, Task.GetTaskTypeById(999));
            // Only "Phone call" is active; "Visit" was created inactive.
            Assert.Single(Task.GetActiveTaskMaster().Rows);

            Assert.True(Task.DeleteLocalTaskMasters());
            // After all task types are deleted, the next insert gets id 1.
            Assert.Equal(1, Task.InsertTaskType("Mail"));
            Task.DisableTaskMasterAddButton();
            Task.DiscardTaskUpload();
            Assert.Equal("False", Task.GetTaskMasterAddStatus());
            Assert.Equal("False", Task.GetTaskMasterUploadStatus());
        }

        [Fact]
        public void TasksOfDealsMoveThroughTheirStatuses()
        {
            long type = Task.InsertTaskType("Call");
            long deal = Dal.RunSqlReturnId(new System.Data.SqlServerCe.SqlCeCommand("Insert into Deals(AccountName) Values('Acme')"));
            long product = Product.InsertProduct("Router", Product.InsertProductCategory("Hardware"), 1m);
            var target = new DateTime(2027, 1, 5);
            long task = Task.InsertContactTasks(type, "E1", target, product, deal);
            // A task created with cloud id 500, next to the local task above, which has none.
            long cloudTask = Task.InsertCloudTasks(type, "E2", target, 0, deal, 500);

            // Only the local task without a cloud id counts as open.
            Assert.Equal(new[] { task }, Task.GetOpenDealTasks().Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["TaskId"])));
            Assert.Equal(2, Task.GetAllTasks().Rows.Count);
            Assert.Equal("Router", Task.GetAllTasks().Rows.Cast<DataRow>().Single(r => Convert.ToInt64(r["TaskId"]) == task)["ProductName"]);

            // Giving it cloud id 501 removes it from the open list.
            Assert.Equal(1, Task.UpdateCloudTaskId(501, task));
            Assert.Empty(Task.GetOpenDealTasks().Rows);
            Assert.Equal(1, Task.UpdateTaskEntryId(task, "T1"));
            Assert.Single(Task.GetDealTaskByEntryId("T1").Rows);
            // After UpdateTaskStatusNew, the lookup by entry id "T1" no longer finds the task.
            Assert.Equal(1, Task.UpdateTaskStatusNew(task));
            Assert.Empty(Task.GetDealTaskByEntryId("T1").Rows);
            // A null date with 0 returns 1 and keeps the original target date.
            Assert.Equal(1, Task.UpdateContactTask(null, 0, task));
            Assert.Equal(target, Task.GetTaskStatusById(task).TargetDate);

            // FollowUp sets both the status and a new target date, three days later.
            Assert.Equal(1, Task.UpdateTaskStatusFollowUp(task, target.AddDays(3)));
            var status = Task.GetTaskStatusById(task);
            Assert.Equal(ServiceReference1.TaskStatus.FollowUp, status.Status);
            Assert.Equal(target.AddDays(3), status.TargetDate);
            // A date string that cannot be parsed changes nothing and returns 0.
            Assert.Equal(0, Task.UpdateContactTask("not a date", 0, task));
        }
    }
}
