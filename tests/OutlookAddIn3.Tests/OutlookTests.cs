/*
 * Checks the Outlook side of the add-in through World.AddIn. It covers creating the category at
 * startup, reading and mapping only contacts of that category, the rule for a valid contact
 * record, and finding a task by EntryID.
 */
using System.Linq;
using Microsoft.Office.Interop.Outlook;
using OutlookAddIn3.Common;
using Xunit;

namespace OutlookAddIn3.Tests
{
    public class OutlookTests
    {
        public OutlookTests() { World.Reset(); }

        [Fact]
        public void StartupCreatesTheCategoryOnce()
        {
            // The assert allows exactly one category with that name after this startup call.
            World.AddIn.ThisAddIn_Startup(null, System.EventArgs.Empty);
            Assert.Single(World.AddIn.Application.Session.Categories.Cast<Category>(), c => c.Name == "Teldatro");
        }

        [Fact]
        public void OnlyContactsOfTheCategoryAreReadAndMapped()
        {
            var ann = World.AddContact("Ann", "Lee", "Acme", "ann@acme.example");
            ann.Department = "Sales";
            ann.BusinessTelephoneNumber = "020 1234";
            ann.Save();
            // This contact is in a different category, so none of the reads below return it.
            World.AddContact("Bob", "Roe", "Other", "bob@other.example", categories: "Personal");

            var table = OutlookManager.GetOutlookContacts();
            Assert.Equal(new[] { "Ann Lee" }, table.Rows.Cast<System.Data.DataRow>().Select(r => r["Name"].ToString()));

            var listed = OutlookManager.GetOutlookContactsList().Single();
            Assert.Equal(ann.EntryID, listed.OutLookId);
            // The designation comes back as "Unassigned"; the city and country come from
            // AddContact's default address.
            Assert.Equal("Unassigned", listed.DesignationName);
            Assert.Equal("Pune", listed.MainAddress.City);

            var found = OutlookManager.GetOutlookContactByEntryId(ann.EntryID);
            Assert.Equal("Sales", found.DepartmentName);
            // The business telephone number is mapped to AssistantPhone.
            Assert.Equal("020 1234", found.AssistantPhone);
            Assert.Equal("India", found.MainAddress.Country);
        }

        [Fact]
        public void AValidRecordNeedsANameCompanyPlaceAndAWayToReachIt()
        {
            var contact = OutlookManager.GetOutlookContactByEntryId(World.AddContact("Ann", "Lee", "Acme", "ann@acme.example").EntryID);
            Assert.True(OutlookManager.CheckvalidRecord(contact));
            contact.MainAddress.City = "";
            Assert.False(OutlookManager.CheckvalidRecord(contact));
            contact.MainAddress.City = "Pune";
            contact.Email = "";
            Assert.False(OutlookManager.CheckvalidRecord(contact));
            // With no email, a mobile number is enough to make the record valid again.
            contact.MobileNumber = "98765";
            Assert.True(OutlookManager.CheckvalidRecord(contact));
        }

        [Fact]
        public void ATaskIsFoundByItsEntryId()
        {
            var task = (TaskItem)World.AddIn.Application.CreateItem(OlItemType.olTaskItem);
            task.Subject = "Call Ann";
            task.Save();
            var other = (TaskItem)World.AddIn.Application.CreateItem(OlItemType.olTaskItem);
            other.Save();

            Assert.Equal("Call Ann", Classes.Task.GetOutlookTaskByEntryId(task.EntryID).Subject);
            // An EntryID that matches no item gives null rather than throwing.
            Assert.Null(Classes.Task.GetOutlookTaskByEntryId("no such id"));
        }
    }
}
