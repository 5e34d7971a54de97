#pragma warning disable 1591

namespace OutlookAddIn3.ServiceReference1 {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference1.IService1")]
    public interface IService1 {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/test", ReplyAction="http://tempuri.org/IService1/testResponse")]
        Credential test();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetDataUsingDataContract", ReplyAction="http://tempuri.org/IService1/GetDataUsingDataContractResponse")]
        CompositeType GetDataUsingDataContract(CompositeType composite);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/Login", ReplyAction="http://tempuri.org/IService1/LoginResponse")]
        Credential Login(Credential Credential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/CheckValidAccount", ReplyAction="http://tempuri.org/IService1/CheckValidAccountResponse")]
        short CheckValidAccount(string shortAccountName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/CreateNewAccountWithOutlookAddIn", ReplyAction="http://tempuri.org/IService1/CreateNewAccountWithOutlookAddInResponse")]
        long CreateNewAccountWithOutlookAddIn(string displayName, string adminUserName, string adminEmailAddress, string domainName, string country, Credential LoggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetLastLogsynDate", ReplyAction="http://tempuri.org/IService1/GetLastLogsynDateResponse")]
        System.DateTime GetLastLogsynDate(string EntityName, Credential LoggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/LogSynDate", ReplyAction="http://tempuri.org/IService1/LogSynDateResponse")]
        void LogSynDate(string EntityName, Credential LoggedCredential, string syndatetimeofclientcomputer);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/SynSaleswahtooutlookfor_InsertList", ReplyAction="http://tempuri.org/IService1/SynSaleswahtooutlookfor_InsertListResponse")]
        Contact[] SynTeldatrotooutlookfor_InsertList(Credential LoggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/SynSaleswahtooutlookfor_UpdateList", ReplyAction="http://tempuri.org/IService1/SynSaleswahtooutlookfor_UpdateListResponse")]
        Contact[] SynTeldatrotooutlookfor_UpdateList(Credential LoggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/LogAddedContactinSaleswah", ReplyAction="http://tempuri.org/IService1/LogAddedContactinSaleswahResponse")]
        void LogAddedContactinTeldatro(ContactLogMapper[] InsertedContactlist, Credential LoggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetOutlookcontacts", ReplyAction="http://tempuri.org/IService1/GetOutlookcontactsResponse")]
        string[] GetOutlookcontacts(Credential LoggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/SendOutlooktoSaleswahInsertList", ReplyAction="http://tempuri.org/IService1/SendOutlooktoSaleswahInsertListResponse")]
        ContactLogMapper[] SendOutlooktoTeldatroInsertList(Contact[] InsertContactlist, Credential LoggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/SendOutlooktoSaleswahUpdateList", ReplyAction="http://tempuri.org/IService1/SendOutlooktoSaleswahUpdateListResponse")]
        int SendOutlooktoTeldatroUpdateList(Contact[] UpdateContactcontactlist, Credential LoggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetAllOutlookSynContacts", ReplyAction="http://tempuri.org/IService1/GetAllOutlookSynContactsResponse")]
        Contact[] GetAllOutlookSynContacts(Credential LoggedCredential, int status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/DeletecontactsinSaleswah", ReplyAction="http://tempuri.org/IService1/DeletecontactsinSaleswahResponse")]
        int DeletecontactsinTeldatro(string contactIds, Credential LoggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/DeletecontactLoginSaleswah", ReplyAction="http://tempuri.org/IService1/DeletecontactLoginSaleswahResponse")]
        int DeletecontactLoginTeldatro(string contactIds, Credential LoggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/RecoverContactInSaleswah", ReplyAction="http://tempuri.org/IService1/RecoverContactInSaleswahResponse")]
        int RecoverContactInTeldatro(Contact[] Recovercontactlist, Credential LoggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetAccountwhichTobeAdd", ReplyAction="http://tempuri.org/IService1/GetAccountwhichTobeAddResponse")]
        Account[] GetAccountwhichTobeAdd(Credential LoggedCredential, string AccountIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/MappingCommonRecord", ReplyAction="http://tempuri.org/IService1/MappingCommonRecordResponse")]
        void MappingCommonRecord(ContactLogMapper[] CommonRecord, Credential LoggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/SynUpdateContactStatus", ReplyAction="http://tempuri.org/IService1/SynUpdateContactStatusResponse")]
        int SynUpdateContactStatus(string contactIds, Credential LoggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetAllCloudDeals", ReplyAction="http://tempuri.org/IService1/GetAllCloudDealsResponse")]
        DealDetail[] GetAllCloudDeals(Credential loggedCredential, int dealStatusId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetDealMappers", ReplyAction="http://tempuri.org/IService1/GetDealMappersResponse")]
        DealMapper[] GetDealMappers(Credential loggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetAllDealContacts", ReplyAction="http://tempuri.org/IService1/GetAllDealContactsResponse")]
        DealContact[] GetAllDealContacts(Credential loggedCredential, int dealStatusId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/InsertInDealMapperWithContacts", ReplyAction="http://tempuri.org/IService1/InsertInDealMapperWithContactsResponse")]
        long InsertInDealMapperWithContacts(long cloudDealId, long outlookDealId, string csvContactBuilder, Credential loggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/CreateDeals", ReplyAction="http://tempuri.org/IService1/CreateDealsResponse")]
        long[] CreateDeals(DealDetail[] cloudDeals, Credential loggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/UpdateDeals", ReplyAction="http://tempuri.org/IService1/UpdateDealsResponse")]
        bool UpdateDeals(DealDetail[] cloudDealsTobeUpdated, int OpenDealStatusId, Credential loggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/InsertInDealMapper", ReplyAction="http://tempuri.org/IService1/InsertInDealMapperResponse")]
        void InsertInDealMapper(DealMapper[] lstDealMapper, Credential loggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetClosedSynchronizedDeals", ReplyAction="http://tempuri.org/IService1/GetClosedSynchronizedDealsResponse")]
        DealDetail[] GetClosedSynchronizedDeals(Credential loggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/UpdateDealSyncTime", ReplyAction="http://tempuri.org/IService1/UpdateDealSyncTimeResponse")]
        void UpdateDealSyncTime(long dealId, Credential loggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetProductList", ReplyAction="http://tempuri.org/IService1/GetProductListResponse")]
        Product[] GetProductList(Credential loggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetProductCategoryList", ReplyAction="http://tempuri.org/IService1/GetProductCategoryListResponse")]
        ProductCategory[] GetProductCategoryList(Credential loggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/CreateProductCategory", ReplyAction="http://tempuri.org/IService1/CreateProductCategoryResponse")]
        long[] CreateProductCategory(ProductCategory[] productCategoryList, Credential loggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/CreateProduct", ReplyAction="http://tempuri.org/IService1/CreateProductResponse")]
        long[] CreateProduct(Product[] productList, Credential loggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetProductCategoryCount", ReplyAction="http://tempuri.org/IService1/GetProductCategoryCountResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="count")]
        int GetProductCategoryCount(Credential loggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetTaskMaster", ReplyAction="http://tempuri.org/IService1/GetTaskMasterResponse")]
        TaskMaster[] GetTaskMaster(Credential loggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetTaskMasterCount", ReplyAction="http://tempuri.org/IService1/GetTaskMasterCountResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="count")]
        int GetTaskMasterCount(Credential loggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/CreateTaskMaster", ReplyAction="http://tempuri.org/IService1/CreateTaskMasterResponse")]
        long[] CreateTaskMaster(string[] taskMasterArray, Credential loggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetAllCloudTasks", ReplyAction="http://tempuri.org/IService1/GetAllCloudTasksResponse")]
        Task[] GetAllCloudTasks(Credential loggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/CreateDealTasks", ReplyAction="http://tempuri.org/IService1/CreateDealTasksResponse")]
        TaskMapper[] CreateDealTasks(Task[] taskList, Credential loggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/InsertInTaskMapper", ReplyAction="http://tempuri.org/IService1/InsertInTaskMapperResponse")]
        void InsertInTaskMapper(TaskMapper[] lstTaskMapper, Credential loggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/GetAllSynchedTasks", ReplyAction="http://tempuri.org/IService1/GetAllSynchedTasksResponse")]
        Task[] GetAllSynchedTasks(Credential loggedCredential);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IService1/UpdateTaskStatus", ReplyAction="http://tempuri.org/IService1/UpdateTaskStatusResponse")]
        long[] UpdateTaskStatus(Task[] taskList, Credential loggedCredential);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaskStatus", Namespace="http://schemas.datacontract.org/2004/07/OutLookContactServices")]
    public enum TaskStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Open = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Close = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FollowUp = 3,
    }
}

namespace OutlookAddIn3.ServiceReference2 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference2.Iquasariolive")]
    public interface Iquasariolive {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Iquasariolive/GetOutlookAddinSettings", ReplyAction="http://tempuri.org/Iquasariolive/GetOutlookAddinSettingsResponse")]
        OutlookAddinSetting GetOutlookAddinSettings(Credential LoggedCredential);
    }
}

namespace valnelia {
    
    
    public delegate void BytesDownloadedEventHandler(ByteArgs e);
}
#pragma warning restore 1591
