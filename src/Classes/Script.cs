namespace OutlookAddIn3.Classes
{
    /// <summary>
    /// The local database's schema scripts. Statements are separated by GO, one per command, as
    /// ConnectionManager splits them.
    /// </summary>
    public class Script
    {
        /// <summary>
        /// Creates the current database: the tables of version 1.0.0.1 with their seed rows, then
        /// what GetAlterSchemaVersion1_0_0_1 adds.
        /// </summary>
        public static string GetSchema()
        {
            // The joiner is a bare GO with no spaces or line breaks, so the text runs as
            // "...VALUES(...)GOCREATE TABLE..." and has to be cut on the token itself. The last
            // element is the alter script, already joined the same way, so the result is one flat
            // run of 46 statements: 38 here and 8 from the alter script. Seed ids start at 0,
            // except in Seed_DealStatus and Seed_QuoteVSBudget, which start at 1. Seed_Country ids
            // come from IDENTITY(1,1), so a new table gives India 1, Thailand 2, United Kingdom 3
            // and United States 4.
            return string.Join("GO", new string[]
            {
                "CREATE TABLE Setting ([key] [nvarchar](100) NOT NULL, [value] [nvarchar](100) NULL)",
                "INSERT INTO Setting([key],[value]) VALUES('DatabaseVersion','1.0.0.2')",
                "INSERT INTO Setting([key],[value]) VALUES('Version','1.0.0.2')",
                "INSERT INTO Setting([key],[value]) VALUES('VersionNumber','2')",
                "CREATE TABLE Account ([AccountId] [bigint] IDENTITY(1,1) NOT NULL, [CloudAccountId] [bigint] NULL, [AccountName] [nvarchar](200) NULL, [CreatedOn] [nvarchar](50) NULL, [AddressLine1] [nvarchar](200) NULL, [City] [nvarchar](100) NULL, [PostalCode] [nvarchar](50) NULL, [Country] [nvarchar](100) NULL)",
                "CREATE TABLE Deals ([DealId] [bigint] IDENTITY(1,1) NOT NULL, [AccountId] [bigint] NULL, [AccountName] [nvarchar](200) NULL, [BudgetValue] [float] NULL, [SolutionRatingId] [int] NULL, [ForecastDate] [datetime] NULL, [ChanceId] [int] NULL, [LearningId] [int] NULL, [BudgetStageId] [int] NULL, [DealStatusId] [int] NULL, [QuoteVSBudgetId] [int] NULL, [IsSynchronized] [bit] NULL, [CreatedOn] [datetime] NULL, [LastmodifiedOn] [datetime] NULL, [LastSynchedOn] [datetime] NULL)",
                "CREATE TABLE DealContacts ([DealContactId] [bigint] IDENTITY(1,1) NOT NULL, [DealId] [bigint] NOT NULL, [OutlookContactId] [nvarchar](200) NOT NULL)",
                "CREATE TABLE Seed_DealStatus ([DealStatusId] [int] NOT NULL, [DealStatusName] [nvarchar](50) NOT NULL)",
                "INSERT INTO Seed_DealStatus VALUES(1,'Open')",
                "INSERT INTO Seed_DealStatus VALUES(2,'Dropped')",
                "INSERT INTO Seed_DealStatus VALUES(3,'Lost')",
                "INSERT INTO Seed_DealStatus VALUES(4,'Won')",
                "CREATE TABLE Seed_BudgetStage ([BudgetStageId] [int] NOT NULL, [BudgetStageValue] [nvarchar](50) NOT NULL)",
                "INSERT INTO Seed_BudgetStage VALUES(0,'Not Known')",
                "INSERT INTO Seed_BudgetStage VALUES(1,'Requested')",
                "INSERT INTO Seed_BudgetStage VALUES(2,'Approved')",
                "CREATE TABLE Seed_Learning ([LearningId] [int] NOT NULL, [LearningValue] [nvarchar](50) NOT NULL)",
                "INSERT INTO Seed_Learning VALUES(0,'None')",
                "INSERT INTO Seed_Learning VALUES(1,'Price')",
                "INSERT INTO Seed_Learning VALUES(2,'Features')",
                "INSERT INTO Seed_Learning VALUES(3,'Relationship')",
                "CREATE TABLE Seed_Chance ([ChanceId] [int] NOT NULL, [ChanceValue] [nvarchar](50) NOT NULL)",
                "INSERT INTO Seed_Chance VALUES(0,'Low')",
                "INSERT INTO Seed_Chance VALUES(1,'Medium')",
                "INSERT INTO Seed_Chance VALUES(2,'High')",
                "CREATE TABLE Seed_SolutionRating ([SolutionRatingId] [int] NOT NULL, [SolutionRatingValue] [nvarchar](50) NOT NULL)",
                "INSERT INTO Seed_SolutionRating VALUES(0,'Better than Competition')",
                "INSERT INTO Seed_SolutionRating VALUES(1,'Same as Competition')",
                "INSERT INTO Seed_SolutionRating VALUES(2,'Worse than Competition')",
                "CREATE TABLE Seed_QuoteVSBudget ([QuoteVSBudgetId] [int] NOT NULL, [QuoteVSBudgetValue] [nvarchar](50) NOT NULL)",
                "INSERT INTO Seed_QuoteVSBudget VALUES(1,'Too High')",
                "INSERT INTO Seed_QuoteVSBudget VALUES(2,'Within Budget')",
                "INSERT INTO Seed_QuoteVSBudget VALUES(3,'Too Low')",
                "CREATE TABLE Seed_Country ([CountryId] [bigint] IDENTITY(1,1) NOT NULL, [Name] [nvarchar](100) NOT NULL, [Code] [nvarchar](10) NULL)",
                "INSERT INTO Seed_Country(Name,Code) VALUES('India','IN')",
                "INSERT INTO Seed_Country(Name,Code) VALUES('Thailand','TH')",
                "INSERT INTO Seed_Country(Name,Code) VALUES('United Kingdom','GB')",
                "INSERT INTO Seed_Country(Name,Code) VALUES('United States','US')",
                GetAlterSchemaVersion1_0_0_1()
            });
        }

        /// <summary>
        /// What a 1.0.0.1 database lacks: the product and task tables and their Setting rows.
        /// </summary>
        public static string GetAlterSchemaVersion1_0_0_1()
        {
            // Makes ProductCategory, Products, TaskMaster and Tasks, then adds four Setting rows
            // whose value is the text 'True', since Setting.value is nvarchar. Links such as
            // Tasks.DealId, Tasks.ProductId and Products.ProductCategoryId are plain columns with
            // no declared keys, so the database does not stop a row from naming a missing deal,
            // product or category. Only the Setting inserts depend on an earlier table, and
            // GetSchema creates that table first.
            return string.Join("GO", new string[]
            {
                "CREATE TABLE ProductCategory ([ProductCategoryId] [bigint] IDENTITY(1,1) NOT NULL, [ProductCategoryIdNumber] [nvarchar](100) NULL, [ProductCategoryName] [nvarchar](100) NOT NULL, [ProductCategoryDescription] [nvarchar](500) NULL, [Status] [bit] NULL)",
                "CREATE TABLE Products ([ProductId] [bigint] IDENTITY(1,1) NOT NULL, [ProductIdNumber] [nvarchar](100) NULL, [ProductName] [nvarchar](100) NOT NULL, [ProductDescription] [nvarchar](500) NULL, [ProductCategoryId] [bigint] NOT NULL, [PricePerUnit] [money] NULL)",
                "CREATE TABLE TaskMaster ([TaskId] [bigint] IDENTITY(1,1) NOT NULL, [TaskDescription] [nvarchar](500) NOT NULL, [IsActive] [smallint] NULL)",
                "CREATE TABLE Tasks ([TaskId] [bigint] IDENTITY(1,1) NOT NULL, [TaskTypeId] [bigint] NULL, [DealId] [bigint] NULL, [ContactId] [nvarchar](200) NULL, [ProductId] [bigint] NULL, [OutlookTaskEntryId] [nvarchar](200) NULL, [Status] [int] NULL, [TargetDate] [datetime] NULL, [CreatedDate] [datetime] NULL, [ClosedDate] [datetime] NULL, [LastModifiedDate] [datetime] NULL, [CloudTaskId] [bigint] NULL)",
                "INSERT INTO Setting([key],[value]) VALUES('ProductUpload','True')",
                "INSERT INTO Setting([key],[value]) VALUES('ProductAdd','True')",
                "INSERT INTO Setting([key],[value]) VALUES('TaskMasterUpload','True')",
                "INSERT INTO Setting([key],[value]) VALUES('TaskMasterAdd','True')"
            });
        }
    }
}
