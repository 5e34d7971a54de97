/*
 * Tests deal sync between the local SQL Server Compact database and the CRM store. It also covers
 * the screen that compares synced deals and the dialog that links contacts to a deal. SyncDeals
 * runs three steps in order: GetUnSynchronizedDeals, then SynchWithPersonal (cloud to local), then
 * SynchWithCloud (local to cloud). It asserts how many deals each direction moved. DealMappers
 * rows in the CRM store pair a local deal id with a cloud deal id, and most asserts go through
 * them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using OutlookAddIn3.Classes;
using OutlookAddIn3.Common;
using OutlookAddIn3.Sync;
using OutlookAddIn3.UserControls.Deals;
using Xunit;

namespace OutlookAddIn3.Tests
{
    public class DealTests
    {
        /// <summary>
        /// Local DealId of the Acme deal inserted by the constructor; later SQL updates target it
        /// directly.
        /// </summary>
        long acme;
        long ann;
        /// <summary>
        /// EntryID of Ann's Outlook contact, stored as the contact id on the Acme deal.
        /// </summary>
        string annId;

        /// <summary>
        /// Acme and Beta are accounts on both sides; Acme has a local deal linked to Ann, Beta an
        /// open cloud deal linked to Carl.
        /// </summary>
        public DealTests()
        {
            World.Reset();
            annId = World.AddContact("Ann", "Lee", "Acme", "ann@acme.example").EntryID;
            World.AddContact("Bea", "Lee", "Acme", "bea@acme.example");
            // Local accounts carry cloud ids 3 and 4, matching the CRM accounts added below, so
            // the pushed Acme deal gets AccountId 3.
            Dal.RunSql(new System.Data.SqlServerCe.SqlCeCommand("Insert into Account(CloudAccountId,AccountName) Values(3,'Acme')"));
            Dal.RunSql(new System.Data.SqlServerCe.SqlCeCommand("Insert into Account(CloudAccountId,AccountName) Values(4,'Beta')"));
            // The numeric columns are seed ids. The compare screen later shows SolutionRatingId 1
            // as "Same as Competition" and the value 5000 on the cloud side.
            acme = Dal.RunSqlReturnId(new System.Data.SqlServerCe.SqlCeCommand("Insert into Deals(AccountId,AccountName,BudgetValue,SolutionRatingId,ChanceId,LearningId,BudgetStageId,DealStatusId,QuoteVSBudgetId,ForecastDate) Values(1,'Acme',5000,1,2,1,1,1,2,'2027-03-01 00:00:00')"));
            DealBL.CreateDealContact(acme, annId);
            World.EditCrm(store =>
            {
                store.Accounts.Add(new ServiceReference1.Account { AccountId = 3, AccountName = "Acme" });
                store.Accounts.Add(new ServiceReference1.Account { AccountId = 4, AccountName = "Beta" });
                store.Deals.Add(new ServiceReference1.DealDetail { DealId = 10, AccountId = 4, AccountName = "Beta", BudgetValue = 900, DealStatus = ServiceReference1.DealStatus.Open, SolutionRatingId = 2, ForecastDate = new DateTime(2027, 2, 1) });
                // This won deal stays in the cloud: the first SyncDeals pulls only one deal.
                store.Deals.Add(new ServiceReference1.DealDetail { DealId = 11, AccountId = 4, AccountName = "Beta", DealStatus = ServiceReference1.DealStatus.Won });
                store.DealContacts.Add(new ServiceReference1.DealContact { DealId = 10, OutLookContactId = "CARL" });
            });
        }

        /// <summary>
        /// fromCloud and toCloud are the counts each direction is expected to return.
        /// </summary>
        static void SyncDeals(int fromCloud, int toCloud)
        {
            DealSynchronization.GetUnSynchronizedDeals();
            Assert.Equal(fromCloud, DealSynchronization.SynchWithPersonal());
            Assert.Equal(toCloud, DealSynchronization.SynchWithCloud());
        }

        [Fact]
        public void SyncMovesUnmappedDealsBothWaysOnce()
        {
            SyncDeals(1, 1);

            var crm = World.Crm;
            // The mapper gives the local id that cloud deal 10 received.
            long beta = crm.DealMappers.Single(m => m.CloudDealId == 10).OutLookDealId;
            var local = DealBL.GetDealByDealId(beta).Rows[0];
            Assert.Equal("Beta", local["AccountName"]);
            Assert.Equal(900.0, Convert.ToDouble(local["BudgetValue"]));
            // A deal pulled from the cloud is marked as synchronized locally.
            Assert.Equal(true, local["IsSynchronized"]);
            Assert.Equal("CARL", DealBL.GetDealContactByDealId(beta).Rows[0]["OutlookContactId"]);

            long cloudAcme = crm.DealMappers.Single(m => m.OutLookDealId == acme).CloudDealId;
            var cloud = crm.Deals.Single(d => d.DealId == cloudAcme);
            Assert.Equal(3, cloud.AccountId);
            Assert.Equal(5000, cloud.BudgetValue);
            Assert.Equal(new[] { annId }, crm.DealContacts.Where(c => c.DealId == cloudAcme).Select(c => c.OutLookContactId));
            // Once both deals are synced, GetDealsList returns no rows.
            Assert.Empty(DealBL.GetDealsList());

            // The second run moves nothing, because both deals now have mappers.
            SyncDeals(0, 0);
            Assert.Equal(beta, DealSynchronization.GetOutlookDealId(10));
            Assert.Equal(cloudAcme, DealSynchronization.GetCloudDealId(acme));
            // An id with no mapper gives 0 rather than throwing.
            Assert.Equal(0, DealSynchronization.GetCloudDealId(999));
            // For Ann the lookup returns the cloud copy of the Acme deal. For CARL the result has
            // DealId 0, even though cloud deal 10 links that contact.
            Assert.Equal(cloudAcme, DealSynchronization.ValidateDeal(annId).DealId);
            Assert.Equal(0, DealSynchronization.ValidateDeal("CARL").DealId);

            // A cloud deal made after the first sync comes with its contacts.
            World.EditCrm(store =>
            {
                store.Deals.Add(new ServiceReference1.DealDetail { DealId = 20, AccountId = 4, AccountName = "Beta", DealStatus = ServiceReference1.DealStatus.Open, ForecastDate = new DateTime(2027, 4, 1) });
                store.DealContacts.Add(new ServiceReference1.DealContact { DealId = 20, OutLookContactId = "DORA" });
            });
            // Only the new cloud deal comes down and nothing goes up; its DORA link comes with it.
            SyncDeals(1, 0);
            long later = World.Crm.DealMappers.Single(m => m.CloudDealId == 20).OutLookDealId;
            Assert.Equal("DORA", DealBL.GetDealContactByDealId(later).Rows[0]["OutlookContactId"]);
        }

        /// <summary>
        /// Selects the grid row for the given cloud deal and presses Compare, which opens DealMatch
        /// for it.
        /// </summary>
        static void Compare(Form form, long cloudDealId)
        {
            var grid = Ui.Find<DataGridView>(form, "gridSynchedDeals");
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (long)r.Cells["CloudDealId"].Value == cloudDealId).Cells[0];
            Ui.Click(form, "btnCompare");
        }

        [Fact]
        public void TheSyncedDealScreenCopiesADealEitherWay()
        {
            SyncDeals(1, 1);
            long cloudAcme = World.Crm.DealMappers.Single(m => m.OutLookDealId == acme).CloudDealId;
            // A local edit after the sync, so the two sides now differ: 6000 locally against 5000
            // in the cloud.
            Dal.RunSql(new System.Data.SqlServerCe.SqlCeCommand("Update Deals set BudgetValue = 6000 where DealId = " + acme));
            var shown = new List<string>();

            // The handlers answer forms in this order, so the pairs below follow the screen flow
            // step by step.
            Ui.Run(() => Application.Run(new FrmSynchedDealUpdate()),
                ("FrmSynchedDealUpdate", form =>
                {
                    Assert.Equal(2, Ui.Find<DataGridView>(form, "gridSynchedDeals").Rows.Count);
                    Compare(form, cloudAcme);
                }),
                ("DealMatch", form =>
                {
                    Assert.Equal("Acme", Ui.Find<TextBox>(form, "txtOutAccountName").Text);
                    Assert.Equal("6000", Ui.Find<TextBox>(form, "txtOutDealValue").Text);
                    Assert.Equal("5000", Ui.Find<TextBox>(form, "txtCloudDealValue").Text);
                    Assert.Equal("Same as Competition", Ui.Find<ComboBox>(form, "cbSolutionRating").Text);
                    // Saving before choosing a direction only shows the ">> or <<" message, which
                    // becomes shown[0].
                    Ui.Click(form, "btnSave");
                }),
                ("MessageBoxForm", Ui.Answer("OK", shown)),
                ("DealMatch", form =>
                {
                    // btnGotoCloud takes the local values, and saving writes 6000 to the CRM deal.
                    Ui.Click(form, "btnGotoCloud");
                    Ui.Click(form, "btnSave");
                }),
                ("FrmSynchedDealUpdate", form =>
                {
                    Assert.Equal(6000, World.Crm.Deals.Single(d => d.DealId == cloudAcme).BudgetValue);
                    Assert.Contains("6000", Ui.Find<DataGridView>(form, "gridSynchedDeals").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["CloudBudgetValue"].Value.ToString()));
                    // A cloud-side edit. LoadGrids re-reads both sides, so the next Compare sees
                    // 7500.
                    World.EditCrm(store => { var deal = store.Deals.Single(d => d.DealId == cloudAcme); deal.BudgetValue = 7500; deal.LearningId = 2; });
                    ((FrmSynchedDealUpdate)form).LoadGrids();
                    Compare(form, cloudAcme);
                }),
                ("DealMatch", form =>
                {
                    // LearningId 2 shows as "Features".
                    Assert.Equal("Features", Ui.Find<ComboBox>(form, "cbCloudLearning").Text);
                    // btnGotoPersonal copies the cloud values into the local deal, so 7500 ends up
                    // locally.
                    Ui.Click(form, "btnGotoPersonal");
                    Ui.Click(form, "btnSave");
                }),
                ("FrmSynchedDealUpdate", form =>
                {
                    // An online deal that the screen cannot show is reported, and the screen closes.
                    World.EditCrm(store => store.Deals.Single(d => d.DealId == cloudAcme).SolutionRatingId = 9);
                    ((FrmSynchedDealUpdate)form).LoadGrids();
                    // Rating id 9 makes the compare fail; the error message, starting with
                    // "Error:", becomes shown[1].
                    Compare(form, cloudAcme);
                }),
                ("MessageBoxForm", Ui.Answer("OK", shown)),
                ("FrmSynchedDealUpdate", form => form.Close()));

            Assert.Equal("Please click >> or << to update changes accordingly.", shown[0]);
            Assert.StartsWith("Error:", shown[1]);
            Assert.Equal(7500.0, Convert.ToDouble(DealBL.GetDealByDealId(acme).Rows[0]["BudgetValue"]));
        }

        /// <summary>
        /// Hosts DealEdit in a plain Form, presses btnDealContacts, runs the given steps and then
        /// closes the host. Handlers match on form type name, so the host is addressed as "Form".
        /// </summary>
        static void ShowDealEdit(long dealId, params (string form, Action<Form> act)[] steps)
        {
            var host = new Form();
            host.Controls.Add(new DealEdit(dealId));
            Ui.Run(() => host.ShowDialog(), new[] { ("Form", (Action<Form>)(form => Ui.Click(form, "btnDealContacts"))) }.Concat(steps).Concat(new[] { ("Form", (Action<Form>)(form => form.Close())) }).ToArray());
        }

        [Fact]
        public void DealEditLinksTheCompanysContactsThatAreNotLinkedYet()
        {
            var shown = new List<string>();
            ShowDealEdit(acme,
                ("ContactList", form =>
                {
                    var grid = Ui.Find<DataGridView>(form, "gridContactList");
                    // Ann is already linked to the deal, so only Bea, the other Acme contact, is
                    // offered.
                    Assert.Equal(new[] { "Bea Lee" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Name"].Value.ToString()));
                    // Ticks the first cell of the row, which selects the contact.
                    grid.Rows[0].Cells[0].Value = true;
                    Ui.Click(form, "btnDealContact");
                }),
                ("MessageBoxForm", Ui.Answer("OK", shown)));

            Assert.Equal("Contact(s) assigned to deal successfully.", shown.Single());
            // Two links now: Ann from the constructor and Bea added here.
            Assert.Equal(2, DealBL.GetDealContactByDealId(acme).Rows.Count);

            ShowDealEdit(acme, ("ContactList", form =>
            {
                Assert.Empty(Ui.Find<DataGridView>(form, "gridContactList").Rows);
                // With every company contact linked, the grid is empty and lblMsg names the
                // company.
                Assert.Equal("No contact found belonging to current deal company :Acme", Ui.Find<Label>(form, "lblMsg").Text);
                Ui.Click(form, "btnCancel");
            }));
        }
    }
}
