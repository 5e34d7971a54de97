// A small working replacement for the CRM web service (IService1) and the add-in settings service
// (Iquasariolive), which can't be had here. It hosts both contracts with WCF's ServiceHost and
// BasicHttpBinding on the addresses the add-in's resources name, and does the real work of the
// operations the add-in calls on its own store: one XML file, given on the command line, read at
// start and after a user changed it, and written after each change. Sign-in is a plain stand-in: it answers with the user of that
// e-mail address. Operations the add-in does not call do nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.ServiceModel;
using System.Xml.Serialization;
using OutlookAddIn3.ServiceReference1;
using OutlookAddIn3.ServiceReference2;
using Credential = OutlookAddIn3.ServiceReference1.Credential;

namespace CrmService
{
    /// <summary>A CRM contact with its Outlook mapping and its state on the CRM side.</summary>
    public class CrmContact : Contact
    {
        /// <summary>Synced, New (added in the CRM), Changed (changed in the CRM), Deleted (deleted in the CRM) or Removed.</summary>
        public string State { get; set; }
    }

    public class CrmUser
    {
        public long UserId { get; set; }
        public string UserEmailID { get; set; }
    }

    public class RegisteredAccount
    {
        public long Id { get; set; }
        public string ShortAccountName { get; set; }
        public string DisplayName { get; set; }
        public string AdminUserName { get; set; }
        public string AdminEmailAddress { get; set; }
        public string Country { get; set; }
    }

    [XmlRoot("Crm")]
    public class CrmStore
    {
        public List<CrmUser> Users = new List<CrmUser>();
        public List<RegisteredAccount> RegisteredAccounts = new List<RegisteredAccount>();
        public List<Account> Accounts = new List<Account>();
        public List<CrmContact> Contacts = new List<CrmContact>();
        public List<DealDetail> Deals = new List<DealDetail>();
        public List<DealContact> DealContacts = new List<DealContact>();
        public List<DealMapper> DealMappers = new List<DealMapper>();
        public OutlookAddinSetting AddinSetting = new OutlookAddinSetting { Version = "1.0.0.2", Updatelocation = "", InstallerFileName = "" };
        public string LastContactSync;
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single, UseSynchronizationContext = false)]
    public class CrmService : IService1, Iquasariolive
    {
        readonly string path;
        CrmStore current;
        DateTime readTime;

        public CrmService(string path)
        {
            this.path = path;
        }

        /// <summary>The store as the file holds it: read at start, and again after a user changed the file.</summary>
        CrmStore store
        {
            get
            {
                DateTime writeTime = File.Exists(path) ? File.GetLastWriteTimeUtc(path) : DateTime.MinValue;
                if (current == null || writeTime != readTime)
                {
                    current = File.Exists(path) ? (CrmStore)new XmlSerializer(typeof(CrmStore)).Deserialize(new StringReader(File.ReadAllText(path))) : new CrmStore();
                    readTime = writeTime;
                }
                return current;
            }
        }

        /// <summary>Hosts both services on the addresses in the add-in's resources.</summary>
        public static ServiceHost Start(string storePath)
        {
            var resources = new ResourceManager("OutlookAddIn3.Properties.Resources", typeof(Contact).Assembly);
            var host = new ServiceHost(new CrmService(storePath));
            host.AddServiceEndpoint(typeof(IService1), new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, resources.GetString("webapiservice"));
            host.AddServiceEndpoint(typeof(Iquasariolive), new BasicHttpBinding(), resources.GetString("AddinSetting"));
            host.Open();
            return host;
        }

        static void Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: mono CrmService.exe STORE.xml");
                Environment.Exit(2);
            }
            using (var host = Start(args[0]))
            {
                Console.WriteLine("CRM stand-in listening; store " + Path.GetFullPath(args[0]));
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }

        void Save()
        {
            using (var writer = new StreamWriter(path)) new XmlSerializer(typeof(CrmStore)).Serialize(writer, current);
            readTime = File.GetLastWriteTimeUtc(path);
        }

        static T Copy<T>(object source) where T : new()
        {
            var copy = new T();
            foreach (PropertyInfo property in typeof(T).GetProperties())
                property.SetValue(copy, property.GetValue(source));
            return copy;
        }

        static IEnumerable<long> Ids(string csv)
        {
            return (csv ?? "").Split(',').Where(s => s.Trim() != "").Select(s => long.Parse(s.Trim()));
        }

        /// <summary>A contact as the add-in compares it: no null text, a main address, and the
        /// CRM's one office phone in both phone fields.</summary>
        Contact Answer(CrmContact stored)
        {
            Contact contact = Copy<Contact>(stored);
            foreach (PropertyInfo property in typeof(Contact).GetProperties().Where(p => p.PropertyType == typeof(string)))
                if (property.GetValue(contact) == null) property.SetValue(contact, "");
            Address address = Copy<Address>(stored.MainAddress ?? new Address());
            foreach (PropertyInfo property in typeof(Address).GetProperties())
                if (property.GetValue(address) == null) property.SetValue(address, "");
            contact.MainAddress = address;
            if (contact.AssistantPhone == "") contact.AssistantPhone = contact.OfficePhone;
            if (contact.AccountName != "") contact.AccountId = AccountFor(contact).AccountId;
            if (contact.DepartmentName == "") contact.DepartmentName = "Unassigned";
            if (contact.DesignationName == "") contact.DesignationName = "Unassigned";
            return contact;
        }

        Contact[] Contacts(Func<CrmContact, bool> filter)
        {
            return store.Contacts.Where(filter).Select(Answer).ToArray();
        }

        static bool Mapped(CrmContact c) { return !string.IsNullOrEmpty(c.OutLookId); }

        CrmContact Find(long id) { return store.Contacts.FirstOrDefault(c => c.Id == id && c.State != "Removed"); }

        Account AccountFor(Contact contact)
        {
            var account = store.Accounts.FirstOrDefault(a => a.AccountName == contact.AccountName);
            if (account == null)
            {
                Address address = contact.MainAddress ?? new Address();
                account = new Account { AccountId = store.Accounts.Select(a => a.AccountId).DefaultIfEmpty().Max() + 1, AccountName = contact.AccountName, AddressLine1 = address.AddressLine1, City = address.City, PostalCode = address.PostalCode, Country = address.Country };
                store.Accounts.Add(account);
            }
            return account;
        }

        void Store(CrmContact target, Contact source)
        {
            foreach (PropertyInfo property in typeof(Contact).GetProperties().Where(p => p.Name != "Id" && p.Name != "OutLookId"))
                property.SetValue(target, property.GetValue(source));
            target.AccountId = AccountFor(source).AccountId;
        }

        // Sign-in and accounts

        public Credential Login(Credential credential)
        {
            var user = store.Users.FirstOrDefault(u => string.Equals(u.UserEmailID, credential.UserEmailID, StringComparison.OrdinalIgnoreCase));
            if (user == null)
            {
                user = new CrmUser { UserId = store.Users.Count + 1, UserEmailID = credential.UserEmailID };
                store.Users.Add(user);
                Save();
            }
            return new Credential { UserId = user.UserId, UserEmailID = user.UserEmailID };
        }

        public short CheckValidAccount(string shortAccountName)
        {
            return (short)(store.RegisteredAccounts.Any(a => string.Equals(a.ShortAccountName, shortAccountName, StringComparison.OrdinalIgnoreCase)) ? 1 : 0);
        }

        public long CreateNewAccountWithOutlookAddIn(string displayName, string adminUserName, string adminEmailAddress, string domainName, string country, Credential LoggedCredential)
        {
            var account = new RegisteredAccount { Id = store.RegisteredAccounts.Count + 1, DisplayName = displayName, AdminUserName = adminUserName, AdminEmailAddress = adminEmailAddress, ShortAccountName = domainName, Country = country };
            store.RegisteredAccounts.Add(account);
            Save();
            return account.Id;
        }

        public Account[] GetAccountwhichTobeAdd(Credential LoggedCredential, string AccountIds)
        {
            var known = new HashSet<long>(Ids(AccountIds));
            return store.Accounts.Where(a => !known.Contains(a.AccountId)).ToArray();
        }

        public OutlookAddinSetting GetOutlookAddinSettings(OutlookAddIn3.ServiceReference2.Credential LoggedCredential)
        {
            return store.AddinSetting;
        }

        // Contacts

        /// <summary>1: the contacts synced with Outlook; 0: synced contacts deleted in the CRM.</summary>
        public Contact[] GetAllOutlookSynContacts(Credential LoggedCredential, int status)
        {
            return Contacts(c => Mapped(c) && (status == 0 ? c.State == "Deleted" : c.State != "Deleted" && c.State != "Removed"));
        }

        public string[] GetOutlookcontacts(Credential LoggedCredential)
        {
            return store.Contacts.Where(c => Mapped(c) && c.State != "Removed").Select(c => c.OutLookId).ToArray();
        }

        public Contact[] SynTeldatrotooutlookfor_InsertList(Credential LoggedCredential)
        {
            return Contacts(c => !Mapped(c) && c.State != "Deleted" && c.State != "Removed");
        }

        public Contact[] SynTeldatrotooutlookfor_UpdateList(Credential LoggedCredential)
        {
            return Contacts(c => Mapped(c) && c.State == "Changed");
        }

        void Map(ContactLogMapper[] mappers)
        {
            foreach (var mapper in mappers.Where(m => m != null))
            {
                var contact = Find(mapper.ContactId);
                if (contact == null) continue;
                contact.OutLookId = mapper.OutLookId;
                contact.State = "Synced";
            }
            Save();
        }

        public void MappingCommonRecord(ContactLogMapper[] CommonRecord, Credential LoggedCredential) { Map(CommonRecord); }

        public void LogAddedContactinTeldatro(ContactLogMapper[] InsertedContactlist, Credential LoggedCredential) { Map(InsertedContactlist); }

        public ContactLogMapper[] SendOutlooktoTeldatroInsertList(Contact[] InsertContactlist, Credential LoggedCredential)
        {
            var mappers = new List<ContactLogMapper>();
            foreach (var sent in InsertContactlist.Where(c => c != null))
            {
                var contact = new CrmContact { Id = store.Contacts.Select(c => c.Id).DefaultIfEmpty().Max() + 1, OutLookId = sent.OutLookId, State = "Synced" };
                Store(contact, sent);
                store.Contacts.Add(contact);
                mappers.Add(new ContactLogMapper { ContactId = contact.Id, OutLookId = contact.OutLookId, AccountId = contact.AccountId, CRMAccount = AccountFor(contact) });
            }
            Save();
            return mappers.ToArray();
        }

        public int SendOutlooktoTeldatroUpdateList(Contact[] UpdateContactcontactlist, Credential LoggedCredential)
        {
            int count = 0;
            foreach (var sent in UpdateContactcontactlist.Where(c => c != null))
            {
                var contact = Find(sent.Id);
                if (contact == null) continue;
                Store(contact, sent);
                contact.State = "Synced";
                count++;
            }
            Save();
            return count;
        }

        int Set(IEnumerable<long> contactIds, Action<CrmContact> change)
        {
            int count = 0;
            foreach (var contact in contactIds.Select(Find).Where(c => c != null))
            {
                change(contact);
                count++;
            }
            Save();
            return count;
        }

        public int SynUpdateContactStatus(string contactIds, Credential LoggedCredential) { return Set(Ids(contactIds), c => c.State = "Synced"); }

        public int DeletecontactsinTeldatro(string contactIds, Credential LoggedCredential) { return Set(Ids(contactIds), c => { c.State = "Removed"; c.OutLookId = null; }); }

        public int DeletecontactLoginTeldatro(string contactIds, Credential LoggedCredential) { return Set(Ids(contactIds), c => c.OutLookId = null); }

        public int RecoverContactInTeldatro(Contact[] Recovercontactlist, Credential LoggedCredential)
        {
            return Set(Recovercontactlist.Where(c => c != null && c.Id > 0).Select(c => c.Id), c => { if (c.State == "Deleted") c.State = "Synced"; });
        }

        public void LogSynDate(string EntityName, Credential LoggedCredential, string syndatetimeofclientcomputer)
        {
            store.LastContactSync = syndatetimeofclientcomputer;
            Save();
        }

        // Deals

        public DealDetail[] GetAllCloudDeals(Credential loggedCredential, int dealStatusId)
        {
            return store.Deals.Where(d => (int)d.DealStatus == dealStatusId).ToArray();
        }

        public DealMapper[] GetDealMappers(Credential loggedCredential) { return store.DealMappers.ToArray(); }

        public DealContact[] GetAllDealContacts(Credential loggedCredential, int dealStatusId)
        {
            var deals = new HashSet<long>(GetAllCloudDeals(loggedCredential, dealStatusId).Select(d => d.DealId));
            return store.DealContacts.Where(c => deals.Contains(c.DealId)).ToArray();
        }

        /// <summary>Creates each deal with its contacts, maps it to the local deal id it came with,
        /// and answers with those local ids.</summary>
        public long[] CreateDeals(DealDetail[] cloudDeals, Credential loggedCredential)
        {
            var localIds = new List<long>();
            foreach (var sent in cloudDeals)
            {
                var deal = Copy<DealDetail>(sent);
                deal.DealId = store.Deals.Select(d => d.DealId).DefaultIfEmpty().Max() + 1;
                deal.AccountName = deal.AccountName ?? store.Accounts.Where(a => a.AccountId == deal.AccountId).Select(a => a.AccountName).FirstOrDefault();
                deal.CsvContactBuilder = null;
                store.Deals.Add(deal);
                foreach (var outlookId in (sent.CsvContactBuilder ?? "").Split(',').Where(s => s != ""))
                    store.DealContacts.Add(new DealContact { DealId = deal.DealId, OutLookContactId = outlookId });
                store.DealMappers.Add(new DealMapper { CloudDealId = deal.DealId, OutLookDealId = sent.DealId });
                localIds.Add(sent.DealId);
            }
            Save();
            return localIds.ToArray();
        }

        public bool UpdateDeals(DealDetail[] cloudDealsTobeUpdated, int OpenDealStatusId, Credential loggedCredential)
        {
            foreach (var sent in cloudDealsTobeUpdated)
            {
                var deal = store.Deals.FirstOrDefault(d => d.DealId == sent.DealId);
                if (deal == null) continue;
                deal.BudgetValue = sent.BudgetValue;
                deal.SolutionRatingId = sent.SolutionRatingId;
                deal.ForecastDate = sent.ForecastDate;
                deal.ChanceId = sent.ChanceId;
                deal.LearningId = sent.LearningId;
                deal.BudgetStageId = sent.BudgetStageId;
                deal.DealStatus = sent.DealStatus;
                deal.QuoteVSBudgetId = sent.QuoteVSBudgetId;
                deal.LastModifiedById = sent.LastModifiedById;
                deal.LastModificationDate = deal.LastSynchedDate = sent.LastSynchedDate;
            }
            Save();
            return true;
        }

        public void InsertInDealMapper(DealMapper[] lstDealMapper, Credential loggedCredential)
        {
            store.DealMappers.AddRange(lstDealMapper);
            Save();
        }

        public void UpdateDealSyncTime(long dealId, Credential loggedCredential)
        {
            foreach (var deal in store.Deals.Where(d => d.DealId == dealId)) deal.LastSynchedDate = DateTime.Now;
            Save();
        }

        // Operations the add-in does not call

        public Credential test() { return null; }
        public CompositeType GetDataUsingDataContract(CompositeType composite) { return null; }
        public DateTime GetLastLogsynDate(string EntityName, Credential LoggedCredential) { return DateTime.MinValue; }
        public long InsertInDealMapperWithContacts(long cloudDealId, long outlookDealId, string csvContactBuilder, Credential loggedCredential) { return 0; }
        public DealDetail[] GetClosedSynchronizedDeals(Credential loggedCredential) { return null; }
        public Product[] GetProductList(Credential loggedCredential) { return null; }
        public ProductCategory[] GetProductCategoryList(Credential loggedCredential) { return null; }
        public long[] CreateProductCategory(ProductCategory[] productCategoryList, Credential loggedCredential) { return null; }
        public long[] CreateProduct(Product[] productList, Credential loggedCredential) { return null; }
        public int GetProductCategoryCount(Credential loggedCredential) { return 0; }
        public TaskMaster[] GetTaskMaster(Credential loggedCredential) { return null; }
        public int GetTaskMasterCount(Credential loggedCredential) { return 0; }
        public long[] CreateTaskMaster(string[] taskMasterArray, Credential loggedCredential) { return null; }
        public Task[] GetAllCloudTasks(Credential loggedCredential) { return null; }
        public TaskMapper[] CreateDealTasks(Task[] taskList, Credential loggedCredential) { return null; }
        public void InsertInTaskMapper(TaskMapper[] lstTaskMapper, Credential loggedCredential) { }
        public Task[] GetAllSynchedTasks(Credential loggedCredential) { return null; }
        public long[] UpdateTaskStatus(Task[] taskList, Credential loggedCredential) { return null; }
    }
}
