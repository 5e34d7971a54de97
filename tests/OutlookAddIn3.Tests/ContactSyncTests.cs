using System.Linq;
using OutlookAddIn3.Classes;
using Xunit;

namespace OutlookAddIn3.Tests
{
    public class ContactSyncTests
    {
        public ContactSyncTests() { World.Reset(); }

        [Fact]
        public void NewContactsGoBothWaysAndAContactOnBothSidesIsMapped()
        {
            World.AddContact("Ann", "Lee", "Acme", "ann@acme.example");
            var both = World.AddContact("Dora", "Diaz", "Beta", "dora@beta.example");
            World.EditCrm(store =>
            {
                store.Contacts.Add(World.CrmContact(7, "Carl", "Cruz", "Beta", "carl@beta.example", "New"));
                store.Contacts.Add(World.CrmContact(8, "Dora", "Diaz", "Beta", "dora@beta.example", "New"));
            });

            Ui.Run(ContacSync.Syncontacts);

            var crm = World.Crm.Contacts;
            Assert.Equal(3, crm.Count);
            Assert.Equal(both.EntryID, crm.Single(c => c.Id == 8).OutLookId);
            Assert.Contains(crm, c => c.Email == "ann@acme.example" && c.OutLookId != null);
            var carl = World.OutlookContacts.Single(c => c.FirstName == "Carl");
            Assert.Equal("Teldatro", carl.Categories);
            Assert.Equal(carl.EntryID, crm.Single(c => c.Id == 7).OutLookId);
            Assert.Equal(3, World.OutlookContacts.Count);
            var accounts = World.Sql("select AccountName from Account").Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()).OrderBy(n => n);
            Assert.Equal(new[] { "Acme", "Beta" }, accounts);
            Assert.Contains("1 contacts have been added in your Outlook Contact List.", ContacSync.Results);
            Assert.Contains("1 contacts have been added to your account in Teldatro CRM Online.", ContacSync.Results);

            Ui.Run(ContacSync.Syncontacts);

            Assert.Equal(3, World.Crm.Contacts.Count);
            Assert.Equal(3, World.OutlookContacts.Count);
            Assert.Contains("0 contacts have been added in your Outlook Contact List.", ContacSync.Results);
            Assert.Contains("0 contacts have been updated in your account in Teldatro CRM Online", ContacSync.Results);
        }
    }
}
