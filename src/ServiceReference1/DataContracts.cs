// The data contracts and the client of the CRM web service, in the shape svcutil generates: only the
// members the add-in reads or writes.
namespace OutlookAddIn3.ServiceReference1
{
    using System.Runtime.Serialization;
    using System.ServiceModel;

    [DataContract(Name = "Credential", Namespace = "http://schemas.datacontract.org/2004/07/OutLookContactServices")]
    public partial class Credential
    {
        /// <summary>
        /// No DataMember in these classes sets Name or Order, so each property's name is its XML
        /// element name, and the serializer writes members in alphabetical order, not in declared
        /// order: renaming a property changes the message, but reordering lines does not. A long
        /// that is left unset still goes out as 0, as it does here when ThisAddIn sends Login only
        /// UserEmailID.
        /// </summary>
        [DataMember] public long UserId { get; set; }
        /// <summary>
        /// The only member ThisAddIn fills before Login, taken from the Outlook session's current
        /// user address.
        /// </summary>
        [DataMember] public string UserEmailID { get; set; }
    }

    [DataContract(Name = "Contact", Namespace = "http://schemas.datacontract.org/2004/07/OutLookContactServices")]
    public partial class Contact
    {
        /// <summary>
        /// A member missing from a received message keeps its default, so this Id reads 0 when the
        /// service leaves it out.
        /// </summary>
        [DataMember] public long Id { get; set; }
        [DataMember] public string OutLookId { get; set; }
        [DataMember] public string OutLookContactId { get; set; }
        /// <summary>
        /// Carried as its own member; nothing here builds it from FirstName and LastName, so the
        /// three can disagree.
        /// </summary>
        [DataMember] public string FullName { get; set; }
        [DataMember] public string Salutation { get; set; }
        [DataMember] public string FirstName { get; set; }
        [DataMember] public string LastName { get; set; }
        [DataMember] public string Email { get; set; }
        [DataMember] public string DepartmentName { get; set; }
        [DataMember] public string DesignationName { get; set; }
        [DataMember] public bool IsSendEmailEnabled { get; set; }
        [DataMember] public string MobileNumber { get; set; }
        [DataMember] public string OfficePhone { get; set; }
        [DataMember] public string AssistantPhone { get; set; }
        [DataMember] public string Fax { get; set; }
        [DataMember] public string AccountName { get; set; }
        [DataMember] public long AccountId { get; set; }
        /// <summary>
        /// Null when the message has no address element. The serializer creates received objects
        /// without running constructors or initializers, so a default set in code would not reach
        /// contacts that come from the service.
        /// </summary>
        [DataMember] public Address MainAddress { get; set; }
    }

    [DataContract(Name = "Address", Namespace = "http://schemas.datacontract.org/2004/07/OutLookContactServices")]
    public partial class Address
    {
        /// <summary>
        /// All members are strings, so a missing element gives null rather than an empty string;
        /// code that joins or compares address parts needs to allow for null.
        /// </summary>
        [DataMember] public string AddressLine1 { get; set; }
        [DataMember] public string AddressLine2 { get; set; }
        [DataMember] public string City { get; set; }
        [DataMember] public string PostalCode { get; set; }
        [DataMember] public string State { get; set; }
        [DataMember] public string Country { get; set; }
    }

    [DataContract(Name = "Account", Namespace = "http://schemas.datacontract.org/2004/07/OutLookContactServices")]
    public partial class Account
    {
        /// <summary>
        /// Holds a flat subset of address fields instead of an Address: data moves between an
        /// Account and Contact.MainAddress field by field, and AddressLine2 and State have no place
        /// here.
        /// </summary>
        [DataMember] public long AccountId { get; set; }
        [DataMember] public string AccountName { get; set; }
        [DataMember] public string AddressLine1 { get; set; }
        [DataMember] public string City { get; set; }
        [DataMember] public string PostalCode { get; set; }
        [DataMember] public string Country { get; set; }
    }

    [DataContract(Name = "ContactLogMapper", Namespace = "http://schemas.datacontract.org/2004/07/OutLookContactServices")]
    public partial class ContactLogMapper
    {
        /// <summary>
        /// Pairs a long id with the text OutLookId, like Contact's Id and OutLookId.
        /// </summary>
        [DataMember] public long ContactId { get; set; }
        [DataMember] public string OutLookId { get; set; }
        /// <summary>
        /// A plain int with no enum here, so what each value stands for is not set by this class.
        /// </summary>
        [DataMember] public int SynStatus { get; set; }
        [DataMember] public long AccountId { get; set; }
        /// <summary>
        /// A whole Account carried beside the bare AccountId; the serializer does not check that
        /// CRMAccount.AccountId matches it.
        /// </summary>
        [DataMember] public Account CRMAccount { get; set; }
    }

    [DataContract(Name = "DealDetail", Namespace = "http://schemas.datacontract.org/2004/07/OutLookContactServices")]
    public partial class DealDetail
    {
        [DataMember] public long DealId { get; set; }
        [DataMember] public long AccountId { get; set; }
        [DataMember] public string AccountName { get; set; }
        /// <summary>
        /// A double, so budgets are binary fractions: 0.1 + 0.2 gives 0.30000000000000004, not 0.3,
        /// and sums or equality checks on budgets need rounding.
        /// </summary>
        [DataMember] public double BudgetValue { get; set; }
        [DataMember] public int SolutionRatingId { get; set; }
        /// <summary>
        /// Not nullable: a deal with no forecast still carries a value, and a missing element reads
        /// as DateTime.MinValue.
        /// </summary>
        [DataMember] public System.DateTime ForecastDate { get; set; }
        [DataMember] public int ChanceId { get; set; }
        [DataMember] public int LearningId { get; set; }
        [DataMember] public int BudgetStageId { get; set; }
        [DataMember] public DealStatus DealStatus { get; set; }
        [DataMember] public int QuoteVSBudgetId { get; set; }
        [DataMember] public long CreatedById { get; set; }
        [DataMember] public long LastModifiedById { get; set; }
        /// <summary>
        /// DateTime members are written with their DateTimeKind: a Local value goes with the
        /// sender's UTC offset and is read back as local time on the receiving machine, while an
        /// Unspecified value goes without an offset and stays Unspecified.
        /// </summary>
        [DataMember] public System.DateTime LastModificationDate { get; set; }
        [DataMember] public System.DateTime LastSynchedDate { get; set; }
        /// <summary>
        /// One string rather than a list of ids; how it is split is left to the code that builds
        /// and reads it.
        /// </summary>
        [DataMember] public string CsvContactBuilder { get; set; }
    }

    [DataContract(Name = "DealMapper", Namespace = "http://schemas.datacontract.org/2004/07/OutLookContactServices")]
    public partial class DealMapper
    {
        [DataMember] public long CloudDealId { get; set; }
        [DataMember] public long OutLookDealId { get; set; }
    }

    [DataContract(Name = "DealContact", Namespace = "http://schemas.datacontract.org/2004/07/OutLookContactServices")]
    public partial class DealContact
    {
        [DataMember] public long DealId { get; set; }
        [DataMember] public string OutLookContactId { get; set; }
    }

    [DataContract(Name = "Task", Namespace = "http://schemas.datacontract.org/2004/07/OutLookContactServices")]
    public partial class Task
    {
        /// <summary>
        /// The class is named Task, so inside this namespace it hides System.Threading.Tasks.Task,
        /// and code that imports both namespaces has to qualify one of them.
        /// </summary>
        [DataMember] public TaskStatus Status { get; set; }
        [DataMember] public System.DateTime TargetDate { get; set; }
    }

    [DataContract(Name = "TaskMapper", Namespace = "http://schemas.datacontract.org/2004/07/OutLookContactServices")]
    public partial class TaskMapper
    {
    }

    [DataContract(Name = "TaskMaster", Namespace = "http://schemas.datacontract.org/2004/07/OutLookContactServices")]
    public partial class TaskMaster
    {
    }

    [DataContract(Name = "Product", Namespace = "http://schemas.datacontract.org/2004/07/OutLookContactServices")]
    public partial class Product
    {
    }

    [DataContract(Name = "ProductCategory", Namespace = "http://schemas.datacontract.org/2004/07/OutLookContactServices")]
    public partial class ProductCategory
    {
    }

    [DataContract(Name = "CompositeType", Namespace = "http://schemas.datacontract.org/2004/07/OutLookContactServices")]
    public partial class CompositeType
    {
    }

    public partial class Service1Client : ClientBase<IService1>, IService1
    {
        /// <summary>
        /// Binding and address come from the caller, not from a config file. The channel opens on
        /// first use, and once it faults the client cannot be reused: Close then throws, so a
        /// faulted client must be aborted.
        /// </summary>
        public Service1Client(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

        /// <summary>
        /// Each method below passes its arguments unchanged to the channel and returns the reply.
        /// The call blocks until the reply arrives or the binding's timeout expires, and a service
        /// fault or transport error arrives as an exception, not as a return value.
        /// </summary>
        public Credential test() { return base.Channel.test(); }
        public CompositeType GetDataUsingDataContract(CompositeType composite) { return base.Channel.GetDataUsingDataContract(composite); }
        /// <summary>
        /// ThisAddIn keeps the returned Credential, with its UserId, in
        /// Credentials.LoggedCredential.
        /// </summary>
        public Credential Login(Credential Credential) { return base.Channel.Login(Credential); }
        public short CheckValidAccount(string shortAccountName) { return base.Channel.CheckValidAccount(shortAccountName); }
        /// <summary>
        /// The six values go in positional order: swapping two strings, such as domainName and
        /// country, still compiles and sends each value in the other's place.
        /// </summary>
        public long CreateNewAccountWithOutlookAddIn(string displayName, string adminUserName, string adminEmailAddress, string domainName, string country, Credential LoggedCredential) { return base.Channel.CreateNewAccountWithOutlookAddIn(displayName, adminUserName, adminEmailAddress, domainName, country, LoggedCredential); }
        public System.DateTime GetLastLogsynDate(string EntityName, Credential LoggedCredential) { return base.Channel.GetLastLogsynDate(EntityName, LoggedCredential); }
        /// <summary>
        /// The sync time travels as a string, not a DateTime, so its format and time zone are
        /// whatever the caller writes.
        /// </summary>
        public void LogSynDate(string EntityName, Credential LoggedCredential, string syndatetimeofclientcomputer) { base.Channel.LogSynDate(EntityName, LoggedCredential, syndatetimeofclientcomputer); }
        /// <summary>
        /// When the service sends a nil array, this and the other array results come back as null,
        /// so code that loops over them needs a null check.
        /// </summary>
        public Contact[] SynTeldatrotooutlookfor_InsertList(Credential LoggedCredential) { return base.Channel.SynTeldatrotooutlookfor_InsertList(LoggedCredential); }
        public Contact[] SynTeldatrotooutlookfor_UpdateList(Credential LoggedCredential) { return base.Channel.SynTeldatrotooutlookfor_UpdateList(LoggedCredential); }
        public void LogAddedContactinTeldatro(ContactLogMapper[] InsertedContactlist, Credential LoggedCredential) { base.Channel.LogAddedContactinTeldatro(InsertedContactlist, LoggedCredential); }
        public string[] GetOutlookcontacts(Credential LoggedCredential) { return base.Channel.GetOutlookcontacts(LoggedCredential); }
        public ContactLogMapper[] SendOutlooktoTeldatroInsertList(Contact[] InsertContactlist, Credential LoggedCredential) { return base.Channel.SendOutlooktoTeldatroInsertList(InsertContactlist, LoggedCredential); }
        public int SendOutlooktoTeldatroUpdateList(Contact[] UpdateContactcontactlist, Credential LoggedCredential) { return base.Channel.SendOutlooktoTeldatroUpdateList(UpdateContactcontactlist, LoggedCredential); }
        public Contact[] GetAllOutlookSynContacts(Credential LoggedCredential, int status) { return base.Channel.GetAllOutlookSynContacts(LoggedCredential, status); }
        /// <summary>
        /// The ids go as one string whose joining is left to the caller, and this client does not
        /// check the text; the same holds for the other string id parameters below.
        /// </summary>
        public int DeletecontactsinTeldatro(string contactIds, Credential LoggedCredential) { return base.Channel.DeletecontactsinTeldatro(contactIds, LoggedCredential); }
        public int DeletecontactLoginTeldatro(string contactIds, Credential LoggedCredential) { return base.Channel.DeletecontactLoginTeldatro(contactIds, LoggedCredential); }
        public int RecoverContactInTeldatro(Contact[] Recovercontactlist, Credential LoggedCredential) { return base.Channel.RecoverContactInTeldatro(Recovercontactlist, LoggedCredential); }
        public Account[] GetAccountwhichTobeAdd(Credential LoggedCredential, string AccountIds) { return base.Channel.GetAccountwhichTobeAdd(LoggedCredential, AccountIds); }
        public void MappingCommonRecord(ContactLogMapper[] CommonRecord, Credential LoggedCredential) { base.Channel.MappingCommonRecord(CommonRecord, LoggedCredential); }
        public int SynUpdateContactStatus(string contactIds, Credential LoggedCredential) { return base.Channel.SynUpdateContactStatus(contactIds, LoggedCredential); }
        public DealDetail[] GetAllCloudDeals(Credential loggedCredential, int dealStatusId) { return base.Channel.GetAllCloudDeals(loggedCredential, dealStatusId); }
        public DealMapper[] GetDealMappers(Credential loggedCredential) { return base.Channel.GetDealMappers(loggedCredential); }
        public DealContact[] GetAllDealContacts(Credential loggedCredential, int dealStatusId) { return base.Channel.GetAllDealContacts(loggedCredential, dealStatusId); }
        public long InsertInDealMapperWithContacts(long cloudDealId, long outlookDealId, string csvContactBuilder, Credential loggedCredential) { return base.Channel.InsertInDealMapperWithContacts(cloudDealId, outlookDealId, csvContactBuilder, loggedCredential); }
        public long[] CreateDeals(DealDetail[] cloudDeals, Credential loggedCredential) { return base.Channel.CreateDeals(cloudDeals, loggedCredential); }
        public bool UpdateDeals(DealDetail[] cloudDealsTobeUpdated, int OpenDealStatusId, Credential loggedCredential) { return base.Channel.UpdateDeals(cloudDealsTobeUpdated, OpenDealStatusId, loggedCredential); }
        public void InsertInDealMapper(DealMapper[] lstDealMapper, Credential loggedCredential) { base.Channel.InsertInDealMapper(lstDealMapper, loggedCredential); }
        public DealDetail[] GetClosedSynchronizedDeals(Credential loggedCredential) { return base.Channel.GetClosedSynchronizedDeals(loggedCredential); }
        /// <summary>
        /// Takes one deal id per call, so updating n deals costs n round trips.
        /// </summary>
        public void UpdateDealSyncTime(long dealId, Credential loggedCredential) { base.Channel.UpdateDealSyncTime(dealId, loggedCredential); }
        public Product[] GetProductList(Credential loggedCredential) { return base.Channel.GetProductList(loggedCredential); }
        public ProductCategory[] GetProductCategoryList(Credential loggedCredential) { return base.Channel.GetProductCategoryList(loggedCredential); }
        public long[] CreateProductCategory(ProductCategory[] productCategoryList, Credential loggedCredential) { return base.Channel.CreateProductCategory(productCategoryList, loggedCredential); }
        public long[] CreateProduct(Product[] productList, Credential loggedCredential) { return base.Channel.CreateProduct(productList, loggedCredential); }
        public int GetProductCategoryCount(Credential loggedCredential) { return base.Channel.GetProductCategoryCount(loggedCredential); }
        public TaskMaster[] GetTaskMaster(Credential loggedCredential) { return base.Channel.GetTaskMaster(loggedCredential); }
        public int GetTaskMasterCount(Credential loggedCredential) { return base.Channel.GetTaskMasterCount(loggedCredential); }
        public long[] CreateTaskMaster(string[] taskMasterArray, Credential loggedCredential) { return base.Channel.CreateTaskMaster(taskMasterArray, loggedCredential); }
        public Task[] GetAllCloudTasks(Credential loggedCredential) { return base.Channel.GetAllCloudTasks(loggedCredential); }
        public TaskMapper[] CreateDealTasks(Task[] taskList, Credential loggedCredential) { return base.Channel.CreateDealTasks(taskList, loggedCredential); }
        public void InsertInTaskMapper(TaskMapper[] lstTaskMapper, Credential loggedCredential) { base.Channel.InsertInTaskMapper(lstTaskMapper, loggedCredential); }
        public Task[] GetAllSynchedTasks(Credential loggedCredential) { return base.Channel.GetAllSynchedTasks(loggedCredential); }
        public long[] UpdateTaskStatus(Task[] taskList, Credential loggedCredential) { return base.Channel.UpdateTaskStatus(taskList, loggedCredential); }
    }
}

namespace OutlookAddIn3.ServiceReference2
{
    using System.Runtime.Serialization;
    using System.ServiceModel;

    [DataContract(Name = "Credential", Namespace = "http://schemas.datacontract.org/2004/07/OutLookContactServices")]
    public partial class Credential
    {
        /// <summary>
        /// Has the same contract Name and Namespace as ServiceReference1.Credential but is a
        /// separate CLR type with other members; neither converts to the other, so
        /// IquasarioliveClient needs a value built as this type.
        /// </summary>
        [DataMember] public string ShortAccountName { get; set; }
        [DataMember] public string UserEmailID { get; set; }
        [DataMember] public string Password { get; set; }
    }

    [DataContract(Name = "OutlookAddinSetting", Namespace = "http://schemas.datacontract.org/2004/07/OutLookContactServices")]
    public partial class OutlookAddinSetting
    {
        [DataMember] public string Version { get; set; }
        [DataMember] public string Updatelocation { get; set; }
        [DataMember] public string InstallerFileName { get; set; }
    }

    public partial class IquasarioliveClient : ClientBase<Iquasariolive>, Iquasariolive
    {
        /// <summary>
        /// A ClientBase of its own, with its own channel: opening, faulting or closing this client
        /// does not touch a Service1Client.
        /// </summary>
        public IquasarioliveClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

        /// <summary>
        /// Takes the ServiceReference2 Credential, not the one Login returns.
        /// </summary>
        public OutlookAddinSetting GetOutlookAddinSettings(Credential LoggedCredential) { return base.Channel.GetOutlookAddinSettings(LoggedCredential); }
    }
}

namespace valnelia
{
    /// <summary>
    /// Declares no members, so handlers receive nothing beyond EventArgs.
    /// </summary>
    public class ByteArgs : System.EventArgs
    {
    }
}
