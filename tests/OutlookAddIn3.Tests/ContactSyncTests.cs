/*
 * Exercises the two-way contact sync from start to finish. Each test seeds Outlook with
 * World.AddContact and the CRM store with World.EditCrm, then runs ContacSync.Syncontacts under
 * Ui.Run. Afterwards it checks both stores and the summary lines in ContacSync.Results. Ui.Run
 * takes pairs of a form name and an action, and each action answers that form when the sync opens
 * it. The pairs therefore script the update, validation and delete dialogs in the order they
 * appear.
 */
using System.Linq;
using System.Windows.Forms;
using OutlookAddIn3.Classes;
using Xunit;

namespace OutlookAddIn3.Tests
{
    public class ContactSyncTests
    {
        /// <summary>
        /// xUnit builds a new instance for each Fact, so this reset runs before every test and no
        /// contacts or mappings carry over between tests.
        /// </summary>
        public ContactSyncTests() { World.Reset(); }

        [Fact]
        public void NewContactsGoBothWaysAndAContactOnBothSidesIsMapped()
        {
            World.AddContact("Ann", "Lee", "Acme", "ann@acme.example");
            // This contact has the same name and email on both sides, so the sync links it to CRM
            // id 8 instead of creating a second record.
            var both = World.AddContact("Dora", "Diaz", "Beta", "dora@beta.example");
            World.EditCrm(store =>
            {
                store.Contacts.Add(World.CrmContact(7, "Carl", "Cruz", "Beta", "carl@beta.example", "New"));
                store.Contacts.Add(World.CrmContact(8, "Dora", "Diaz", "Beta", "dora@beta.example", "New"));
            });

            // First run: Ann is pushed to the CRM, Carl is pulled into Outlook and Dora is
            // matched.
            Ui.Run(ContacSync.Syncontacts);

            var crm = World.Crm.Contacts;
            // Three CRM contacts: the two that were there, plus Ann pushed up. The matched Dora is
            // not added twice.
            Assert.Equal(3, crm.Count);
            Assert.Equal(both.EntryID, crm.Single(c => c.Id == 8).OutLookId);
            Assert.Contains(crm, c => c.Email == "ann@acme.example" && c.OutLookId != null);
            var carl = World.OutlookContacts.Single(c => c.FirstName == "Carl");
            // A contact pulled from the CRM is created in Outlook with the add-in's category set.
            Assert.Equal("Teldatro", carl.Categories);
            Assert.Equal(carl.EntryID, crm.Single(c => c.Id == 7).OutLookId);
            Assert.Equal(3, World.OutlookContacts.Count);
            // The sync also fills the local Account table with one row per company name. Beta
            // appears once even though two contacts carry it.
            var accounts = World.Sql("select AccountName from Account").Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()).OrderBy(n => n);
            Assert.Equal(new[] { "Acme", "Beta" }, accounts);
            Assert.Contains("1 contacts have been added in your Outlook Contact List.", ContacSync.Results);
            Assert.Contains("1 contacts have been added to your account in Teldatro CRM Online.", ContacSync.Results);

            // A second run with nothing changed must add nothing, and the summaries report zero.
            Ui.Run(ContacSync.Syncontacts);

            Assert.Equal(3, World.Crm.Contacts.Count);
            Assert.Equal(3, World.OutlookContacts.Count);
            Assert.Contains("0 contacts have been added in your Outlook Contact List.", ContacSync.Results);
            Assert.Contains("0 contacts have been updated in your account in Teldatro CRM Online", ContacSync.Results);

            // An address that differs only by surrounding spaces belongs to the same person.
            World.AddContact("Eve", "Ng", "Acme", "eve@acme.example");
            // Outlook now has five contacts and the CRM four, with a padded email for Eve on the
            // CRM side.
            World.AddContact("Fay", "Ng", "Acme", "fay@acme.example");
            // Eve must match her Outlook copy, so only Fay is new: Outlook stays at 5, and the CRM
            // goes 4 + Fay = 5.
            World.EditCrm(store => store.Contacts.Add(World.CrmContact(20, "Eve", "Ng", "Acme", " eve@acme.example ", "New")));
            Ui.Run(ContacSync.Syncontacts);
            Assert.Equal(5, World.Crm.Contacts.Count);
            Assert.Equal(5, World.OutlookContacts.Count);

            // The same when the CRM side has more new contacts than Outlook.
            World.AddContact("Gil", "Ng", "Acme", "gil@acme.example");
            // Gil is padded on one side only and Hana exists only in the CRM. CRM: 5 + Gil + Hana
            // = 7. Outlook: 5 + Gil, plus Hana pulled in = 7. Gil is matched, not duplicated.
            World.EditCrm(store =>
            {
                store.Contacts.Add(World.CrmContact(21, "Gil", "Ng", "Acme", " gil@acme.example", "New"));
                store.Contacts.Add(World.CrmContact(22, "Hana", "Ng", "Acme", "hana@acme.example", "New"));
            });
            // Eve's two addresses still differ, so the update dialog asks which to keep.
            Ui.Run(ContacSync.Syncontacts, ("FrmCommonUpdateList", form => Ui.Click(form, "btnUpdate")));
            Assert.Equal(7, World.Crm.Contacts.Count);
            Assert.Equal(7, World.OutlookContacts.Count);
        }

        static void SyncedContacts(params string[] firstNames)
        {
            foreach (var name in firstNames) World.AddContact(name, "Lee", "Acme", name.ToLower() + "@acme.example");
            Ui.Run(ContacSync.Syncontacts);
        }

        /// <summary>
        /// Single throws if the name is missing or repeated, so each lookup also checks there is
        /// exactly one CRM record with that name.
        /// </summary>
        static CrmService.CrmContact InCrm(string firstName)
        {
            return World.Crm.Contacts.Single(c => c.FirstName == firstName);
        }

        [Fact]
        public void ChangesOnEitherSideAreSettledInTheUpdateDialog()
        {
            SyncedContacts("Ann", "Bea");
            var ann = World.OutlookContacts.Single(c => c.FirstName == "Ann");
            ann.BusinessAddressCity = "Mumbai";
            ann.Save();
            // Setting State to "Changed" flags this as a CRM-side edit. After the sync it is back
            // to "Synced", as asserted below.
            World.EditCrm(store => { var bea = store.Contacts.Single(c => c.FirstName == "Bea"); bea.MainAddress.City = "Delhi"; bea.State = "Changed"; });
            // Read before the sync so that the grid row for Bea can be found by its Outlook id.
            string beaId = InCrm("Bea").OutLookId;

            // Each side's edit shows up as one row of the update dialog. Ann's row is left as
            // shown and still reaches the CRM, while Bea's row is set to keep the CRM value, so
            // one change flows each way.
            Ui.Run(ContacSync.Syncontacts, ("FrmCommonUpdateList", form =>
            {
                var grid = Ui.Find<DataGridView>(form, "gridCommonList");
                Assert.Equal(2, grid.Rows.Count);
                grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["OutLookId"].Value == beaId).Cells["Keep"].Value = "Teldatro CRM";
                Ui.Click(form, "btnUpdate");
            }));

            Assert.Equal("Mumbai", InCrm("Ann").MainAddress.City);
            Assert.Equal("Delhi", World.OutlookContacts.Single(c => c.FirstName == "Bea").BusinessAddressCity);
            Assert.Equal("Synced", InCrm("Bea").State);
            Assert.Contains("1 contacts have been updated in your account in Teldatro CRM Online", ContacSync.Results);
            Assert.Contains("1 contacts have been updated in your Outlook Contact List.", ContacSync.Results);

            Ui.Run(ContacSync.Syncontacts);
        }

        [Fact]
        public void AnInvalidContactOpensTheValidationDialogWhichCanStopTheSync()
        {
            World.AddContact("Ann", "Lee", "Acme", "ann@acme.example");
            // An empty city makes this record invalid; OutlookTests shows that a valid record
            // needs a city.
            World.AddContact("Nocity", "Lee", "Acme", "nocity@acme.example", city: "");

            Ui.Run(ContacSync.Syncontacts, ("FrmvalidateContact", form =>
            {
                var grid = Ui.Find<DataGridView>(form, "gridInvalidContacts");
                // The grid names the missing field for each invalid contact.
                Assert.Equal("city", grid.Rows[0].Cells["Missing"].Value);
                Ui.Click(form, "btnCancel");
            }));
            // Cancel stops the whole sync, so not even the valid contact is pushed.
            Assert.Empty(World.Crm.Contacts);

            // Continue skips only the invalid contact, so Ann alone reaches the CRM.
            Ui.Run(ContacSync.Syncontacts, ("FrmvalidateContact", form => Ui.Click(form, "btnContinue")));
            Assert.Equal(new[] { "Ann" }, World.Crm.Contacts.Select(c => c.FirstName));
        }

        [Fact]
        public void DeletionsAreRecoveredDeletedSkippedOrCancelled()
        {
            SyncedContacts("Ann", "Bea", "Cid");
            // An Outlook-side delete of Ann and a CRM-side "Deleted" state on Bea both come up in
            // the DeleteManagement dialog.
            World.OutlookContacts.Single(c => c.FirstName == "Ann").Delete();
            World.EditCrm(store => store.Contacts.Single(c => c.FirstName == "Bea").State = "Deleted");

            // "update" recovers both. Ann is recreated in Outlook with a new EntryID, and the CRM
            // mapping follows it. Bea returns to "Synced" and keeps her single Outlook copy.
            Ui.Run(ContacSync.Syncontacts, ("DeleteManagement", form => Ui.Click(form, "update")));

            var ann = World.OutlookContacts.Single(c => c.FirstName == "Ann");
            Assert.Equal(ann.EntryID, InCrm("Ann").OutLookId);
            Assert.Equal("Synced", InCrm("Bea").State);
            Assert.Single(World.OutlookContacts, c => c.FirstName == "Bea");

            ann.Delete();
            World.EditCrm(store => store.Contacts.Single(c => c.FirstName == "Bea").State = "Deleted");

            // "drop", confirmed with Yes, carries each deletion to the other side. Ann's CRM
            // record and Bea's Outlook contact go, and both CRM rows end in state "Removed".
            Ui.Run(ContacSync.Syncontacts, ("DeleteManagement", form => Ui.Click(form, "drop")), ("MessageBoxForm", Ui.Answer("Yes")));

            Assert.Equal(new[] { "Cid" }, World.OutlookContacts.Select(c => c.FirstName));
            Assert.Equal(new[] { "Removed", "Removed" }, World.Crm.Contacts.Where(c => c.FirstName != "Cid").Select(c => c.State));
            Assert.Contains("1 contacts have been deleted from your account in Teldatro CRM Online.", ContacSync.Results);
            Assert.Contains("1 contacts have  been deleted from your Outlook Contact List.", ContacSync.Results);
            Ui.Run(ContacSync.Syncontacts);

            World.OutlookContacts.Single(c => c.FirstName == "Cid").Delete();
            // "btnskip" leaves the mapping untouched, so Cid keeps its Outlook id in the CRM.
            Ui.Run(ContacSync.Syncontacts, ("DeleteManagement", form => Ui.Click(form, "btnskip")));
            Assert.NotNull(InCrm("Cid").OutLookId);

            World.AddContact("Dan", "Lee", "Acme", "dan@acme.example");
            // Closing the dialog without a choice stops the run, so the unrelated new contact Dan
            // is not pushed either.
            Ui.Run(ContacSync.Syncontacts, ("DeleteManagement", form => form.Close()));
            Assert.DoesNotContain(World.Crm.Contacts, c => c.FirstName == "Dan");
        }
    }
}
