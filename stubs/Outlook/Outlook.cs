// A plain stand-in for Microsoft Outlook, the host program that loads the add-in. NuGet serves no
// Outlook interop assembly here, so this assembly carries only the members the add-in calls. Its
// Contacts and Tasks folders, its categories and its current user live in one XML file
// (OUTLOOK_STANDIN_FILE, by default ~/.config/OutlookStandIn/outlook.xml), read once per process
// and written on Save, Delete and Categories.Add, so every Application in the process sees the
// same items and a user can edit that file as they would edit Outlook.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders { olFolderContacts = 10, olFolderTasks = 13 }

    public enum OlItemType { olContactItem = 2, olTaskItem = 3 }

    public enum OlCategoryColor { olCategoryColorNone = -1, olCategoryColorDarkGreen = 20 }

    [XmlRoot("Outlook")]
    public class OutlookData
    {
        /// <summary>
        /// A fixed user rather than the one of the Outlook profile, though the XML file can change
        /// it.
        /// </summary>
        public Recipient CurrentUser = new Recipient { Name = "Outlook User", Address = "outlook.user@example.com" };
        public List<Category> Categories = new List<Category>();
        public List<ContactItem> Contacts = new List<ContactItem>();
        public List<TaskItem> Tasks = new List<TaskItem>();

        static OutlookData current;

        public static string FilePath
        {
            get
            {
                return Environment.GetEnvironmentVariable("OUTLOOK_STANDIN_FILE")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "OutlookStandIn", "outlook.xml");
            }
        }

        internal static OutlookData Current
        {
            get
            {
                if (current == null)
                {
                    current = File.Exists(FilePath)
                        ? (OutlookData)new XmlSerializer(typeof(OutlookData)).Deserialize(new StringReader(File.ReadAllText(FilePath)))
                        : new OutlookData();
                }
                return current;
            }
        }

        internal static void Write()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            using (var writer = new StreamWriter(FilePath))
            {
                new XmlSerializer(typeof(OutlookData)).Serialize(writer, Current);
            }
        }
    }

    public abstract class _Application
    {
        public Application Application { get { return (Application)this; } }
    }

    public class Application : _Application
    {
        public NameSpace Session { get { return new NameSpace(); } }

        public Explorer ActiveExplorer() { return new Explorer(); }

        public NameSpace GetNamespace(string type) { return new NameSpace(); }

        public object CreateItem(OlItemType itemType)
        {
            if (itemType == OlItemType.olTaskItem) return new TaskItem();
            return new ContactItem();
        }
    }

    public class Explorer
    {
        public NameSpace Session { get { return new NameSpace(); } }
    }

    public class Recipient
    {
        public string Name { get; set; }
        public string Address { get; set; }
    }

    public class NameSpace
    {
        public Categories Categories { get { return new Categories(); } }

        public Recipient CurrentUser { get { return OutlookData.Current.CurrentUser; } }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders folder) { return new MAPIFolder(folder); }

        public object GetItemFromID(string entryID, object entryIDStore = null)
        {
            object item = (object)OutlookData.Current.Contacts.FirstOrDefault(c => c.EntryID == entryID)
                ?? OutlookData.Current.Tasks.FirstOrDefault(t => t.EntryID == entryID);
            if (item == null) throw new COMException("The operation failed. An object could not be found.");
            return item;
        }
    }

    public class Category
    {
        public string Name { get; set; }
        public OlCategoryColor Color { get; set; }
    }

    public class Categories : IEnumerable
    {
        public IEnumerator GetEnumerator() { return OutlookData.Current.Categories.ToList().GetEnumerator(); }

        public Category Add(string name, object color, object shortcutKey)
        {
            var category = new Category { Name = name, Color = color is OlCategoryColor ? (OlCategoryColor)color : OlCategoryColor.olCategoryColorNone };
            OutlookData.Current.Categories.Add(category);
            OutlookData.Write();
            return category;
        }
    }

    public class MAPIFolder
    {
        readonly OlDefaultFolders folder;

        public MAPIFolder(OlDefaultFolders folder) { this.folder = folder; }

        public Items Items
        {
            get
            {
                return folder == OlDefaultFolders.olFolderTasks
                    ? new Items(OutlookData.Current.Tasks.Cast<object>())
                    : new Items(OutlookData.Current.Contacts.Cast<object>());
            }
        }

        /// <summary>
        /// The filter and the column argument are ignored here, so every item in the folder becomes
        /// a row, whereas Outlook's GetTable keeps only the items that match the filter.
        /// </summary>
        public Table GetTable(object filter, object tableContents) { return new Table(Items); }
    }

    public class Items : IEnumerable
    {
        readonly List<object> items;

        public Items(IEnumerable<object> items) { this.items = items.ToList(); }

        public int Count { get { return items.Count; } }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class Columns
    {
        internal readonly List<string> Names = new List<string>();

        public void RemoveAll() { Names.Clear(); }

        public void Add(string name) { Names.Add(name); }
    }

    public class Table
    {
        readonly Items items;

        public Table(Items items) { this.items = items; }

        public Columns Columns { get; } = new Columns();

        /// <summary>Rows are items, columns are the added properties read by name.</summary>
        public object GetArray(int maxRows)
        {
            // Each call starts again at the first item, unlike Outlook's Table.GetArray, which
            // moves the table's current row past the rows it returns.
            var rows = items.Cast<object>().Take(maxRows).ToList();
            var array = new object[rows.Count, Columns.Names.Count];
            for (int i = 0; i < rows.Count; i++)
                for (int j = 0; j < Columns.Names.Count; j++)
                {
                    var property = rows[i].GetType().GetProperty(Columns.Names[j]);
                    array[i, j] = property == null ? null : property.GetValue(rows[i]);
                }
            return array;
        }
    }

    public abstract class OutlookItem
    {
        public string EntryID { get; set; }

        protected abstract IList Folder { get; }

        public void Save()
        {
            if (EntryID == null) EntryID = Guid.NewGuid().ToString("N").ToUpperInvariant();
            if (!Folder.Contains(this)) Folder.Add(this);
            OutlookData.Write();
        }

        /// <summary>
        /// Delete removes the item from the file outright, whereas Outlook moves it to the Deleted
        /// Items folder.
        /// </summary>
        public void Delete()
        {
            Folder.Remove(this);
            OutlookData.Write();
        }
    }

    public class ContactItem : OutlookItem
    {
        protected override IList Folder { get { return OutlookData.Current.Contacts; } }

        /// <summary>
        /// FullName is read-only here and built from FirstName and LastName alone, unlike Outlook,
        /// where it can be set.
        /// </summary>
        public string FullName { get { return ((FirstName + " " + LastName).Trim()); } }
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string CompanyName { get; set; }
        public string JobTitle { get; set; }
        public string Department { get; set; }
        public string Email1Address { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        public string BusinessFaxNumber { get; set; }
        public string BusinessAddressStreet { get; set; }
        public string BusinessAddressCity { get; set; }
        public string BusinessAddressPostalCode { get; set; }
        public string BusinessAddressState { get; set; }
        public string BusinessAddressCountry { get; set; }
        public string Categories { get; set; }
    }

    public interface _TaskItem
    {
        string EntryID { get; }
    }

    public class TaskItem : OutlookItem, _TaskItem
    {
        protected override IList Folder { get { return OutlookData.Current.Tasks; } }

        public string Subject { get; set; }
    }
}
