/*
 * Loads rows of the qbmigration JobInfo table into Entity records with init-only properties, one
 * record per row. ListAsync holds the SQL text and passes it, with the static Parser method, to
 * LegacyParser.ListAsync, so that Parser can build each Entity from a DataReaderParserContext.
 * Parser pulls every column by name, asks for trimmed text, converts job status and PrintAs
 * through JobStatuses and EntityTypes, and turns numbers and dates into nullable values. The
 * SELECT aliases and the names Parser asks for form one contract, and both sides must change
 * together. GetDebuggerDisplayBuilder adds the person and company names to the base display.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using System.Threading;

namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

/// <summary>
/// Every property is required, so the object initializer in Parser must assign each one or the code
/// will not compile. Adding a property therefore means adding a column to SelectQuery and an
/// assignment in Parser. Id, Created_At and Updated_At are set in Parser but not declared here, so
/// they come from LegacyBase. As a record, two Entity values whose members are equal compare equal.
/// </summary>
record Entity : Extensions.LegacyBase
{
    /// <summary>
    /// Filled by EntityTypes.Parse from the trimmed PrintAs column, not from a column named after
    /// the type.
    /// </summary>
    public required EntityType EntityType { get; init; }

    /// <summary>
    /// Copied as text from ContactCategoryId_ContactCategoriesSys_ContactManagement, so it stays an
    /// id string rather than a resolved category.
    /// </summary>
    public required string ContactCategoryId { get; init; }

    /// <summary>
    /// Read from the Sublevel column through TryParseLong and then DefaultIsNull. The type is
    /// nullable so that chain's result can be stored as it is.
    /// </summary>
    public required long? SubLevel { get; init; }

    public required bool IsActive { get; init; }

    public required string Name { get; init; }

    public required string CompanyName { get; init; }

    public required string FullName { get; init; }

    /// <summary>
    /// Holds the raw ClassRef_ListID value, which is an id and not a class name.
    /// </summary>
    public required string Class_Id { get; init; }

    /// <summary>
    /// Holds the raw Parent_ListID value, kept as an id string.
    /// </summary>
    public required string ParentEntityId { get; init; }

    // Contact Info tab
    public required string Salutation { get; init; }

    public required string FirstName { get; init; }

    public required string MiddleName { get; init; }

    public required string LastName { get; init; }

    public required string JobTitle { get; init; }
    /// <summary>
    /// Fed from BillAddress_ADDR1, the first billing line, which this property treats as the
    /// attention-to line. Addr2 to Addr5 map to Street_2 to Street_5 with matching numbers.
    /// </summary>
    public required string BillAddress_AttentionTo { get; init; }

    public required string BillAddress_Street_2 { get; init; }

    public required string BillAddress_Street_3 { get; init; }

    public required string BillAddress_Street_4 { get; init; }

    public required string BillAddress_Street_5 { get; init; }

    public required string BillAddress_City { get; init; }

    public required string BillAddress_State { get; init; }

    public required string BillAddress_PostalCode { get; init; }

    public required string BillAddress_Country { get; init; }

    public required string BillAddressNote { get; init; }

    /// <summary>
    /// The BillAddressBlock fields read their own BillAddressBlock_Addr1 to Addr5 columns, separate
    /// from the split BillAddress fields above. They have no city, state, postal code or country
    /// parts.
    /// </summary>
    public required string BillAddressBlock_AttentionTo { get; init; }

    public required string BillAddressBlock_Line_2 { get; init; }

    public required string BillAddressBlock_Line_3 { get; init; }

    public required string BillAddressBlock_Line_4 { get; init; }

    public required string BillAddressBlock_Line_5 { get; init; }

    /// <summary>
    /// Mirrors the billing layout: ShipAddress_Addr1 becomes the attention-to line, and Addr2 to
    /// Addr5 become Street_2 to Street_5.
    /// </summary>
    public required string ShipAddress_AttentionTo { get; init; }

    public required string ShipAddress_Street_2 { get; init; }

    public required string ShipAddress_Street_3 { get; init; }

    public required string ShipAddress_Street_4 { get; init; }

    public required string ShipAddress_Street_5 { get; init; }

    public required string ShipAddress_City { get; init; }

    public required string ShipAddress_State { get; init; }

    public required string ShipAddress_PostalCode { get; init; }

    public required string ShipAddress_Country { get; init; }

    public required string ShipAddressNote { get; init; }

    /// <summary>
    /// Like the billing block, these five lines come from the ShipAddressBlock_Addr1 to Addr5
    /// columns only.
    /// </summary>
    public required string ShipAddressBlock_AttentionTo { get; init; }

    public required string ShipAddressBlock_Line_2 { get; init; }

    public required string ShipAddressBlock_Line_3 { get; init; }

    public required string ShipAddressBlock_Line_4 { get; init; }

    public required string ShipAddressBlock_Line_5 { get; init; }

    public required string Phone { get; init; }

    /// <summary>
    /// Read from the AltPhone column.
    /// </summary>
    public required string Alt_Phone { get; init; }

    public required string Fax { get; init; }

    public required string Email { get; init; }

    /// <summary>
    /// Comes from EmailCc_AdditionalNotes, which the query aliases to Email_Cc so Parser can find
    /// it by that name.
    /// </summary>
    public required string Email_Cc { get; init; }

    /// <summary>
    /// The label comes from AdditionalNotes1_AdditionalNotes and the value below it from
    /// AdditionalNotes2_AdditionalNotes, both aliased in SelectQuery.
    /// </summary>
    public required string AdditionalAddressLabel { get; init; }

    public required string AdditionalAddressValue { get; init; }

    // Job Info tab
    public required JobStatus JobStatus { get; init; }

    /// <summary>
    /// Read from JobDesc_Job_Job into a local before the record is built, like the other job
    /// fields.
    /// </summary>
    public required string JobDesc { get; init; }

    /// <summary>
    /// Despite the plural name, this holds one trimmed string from the job type reference column.
    /// </summary>
    public required string JobTypeRefList { get; init; }

    /// <summary>
    /// Each job date goes through TryParseDateOnly and then OldIsNull before it is stored. The
    /// nullable type lets that chain leave the date empty.
    /// </summary>
    public required DateOnly? DateJobStarted { get; init; }

    public required DateOnly? DateJobEndDateProjected { get; init; }

    public required DateOnly? DateJobEndDate { get; init; }

    /// <summary>
    /// Taken from the [Notes] column at the end of the select list, not from Notes_Job_Job.
    /// </summary>
    public required string Notes { get; init; }

    // Payment Info tab
    public required long? Custom_Contact_CreditCardExpirationMonth { get; init; }

    /// <summary>
    /// The month above and this year come from UserDefinedField_02 and UserDefinedField_03 of the
    /// additional notes. Each is parsed with TryParseLong and passed through DefaultIsNull.
    /// </summary>
    public required long? Custom_Contact_CreditCardExpirationYear { get; init; }

    /// <summary>
    /// Aliased from UserDefinedField_00_AdditionalNotes. The alternate contact below it comes from
    /// UserDefinedField_01_AdditionalNotes.
    /// </summary>
    public required string Custom_Contact_PointOfContact { get; init; }

    public required string Custom_Contact_PointOfContact_Alt { get; init; }

    /// <summary>
    /// This field and the sales rep, sales tax code, item sales tax, payment method, price level
    /// and currency fields hold the ListID of the referenced record. Each is taken from the
    /// matching Ref_ListID column, not from a display name.
    /// </summary>
    public required string Custom_Contact_PaymentTerms { get; init; }
    public required string Custom_Contact_SalesRep { get; init; }

    public required string Custom_Contact_SalesTaxCode { get; init; }

    public required string Custom_Contact_ItemSalesTax { get; init; }

    /// <summary>
    /// Resale and account numbers are plain columns, aliased with the Custom_Contact_ prefix so
    /// Parser reads them under that name.
    /// </summary>
    public required string Custom_Contact_ResaleNumber { get; init; }

    public required string Custom_Contact_AccountNumber { get; init; }

    public required string Custom_Contact_PreferredPaymentMethod { get; init; }

    public required string Custom_Contact_PriceLevel { get; init; }

    /// <summary>
    /// Comes from UserDefinedField_06_AdditionalNotes through its alias.
    /// </summary>
    public required string Custom_Contact_PreferredDeliveryMethod { get; init; }

    /// <summary>
    /// Read from ExternalGUID as a trimmed string. It is not parsed into a Guid, so its format is
    /// not checked here.
    /// </summary>
    public required string Custom_Contact_ExternalGuid { get; init; }

    public required string Custom_Contact_Currency { get; init; }


    /// <summary>
    /// Keeps whatever the base builder already shows and appends FirstName, LastName, FullName and
    /// CompanyName, passed to Data.Add in that order as one collection expression.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add([FirstName, LastName, FullName, CompanyName]);
    }

    /// <summary>
    /// Builds one Entity from the current row of Context. Each value is looked up by column name,
    /// so it depends on the aliases in SelectQuery and not on column position. Every text column is
    /// requested with trim: true, while booleans, longs and dates go through their own TryParse
    /// calls.
    /// </summary>
    static Entity Parser(DataReaderParserContext Context)
    {
        // The job values are read into locals first and assigned further down in the initializer.
        // The status text is converted through JobStatuses.Parse.
        var jobstatus = JobStatuses.Parse(Context.TryParseString("JobStatus_Job_Job", trim: true));
        var jobdesc = Context.TryParseString("JobDesc_Job_Job", trim: true);
        var jobtyperef = Context.TryParseString("JobTyperef_Job_Job", trim: true);
        var datejobstarted = Context.TryParseDateOnly("DateJobStarted_Job_Job").OldIsNull();
        // The projected end date is read from DateJobEndProjection_Job_Job and stored in
        // DateJobEndDateProjected. The actual end date below comes from DateJobEnd_Job_Job.
        var datejobendprojection = Context.TryParseDateOnly("DateJobEndProjection_Job_Job").OldIsNull();
        var datejobend = Context.TryParseDateOnly("DateJobEnd_Job_Job").OldIsNull();

        // This initializer must set every required member, including the inherited Id, Created_At
        // and Updated_At. The two timestamps use the context's own Created_At and Updated_At
        // helpers on the TimeCreated and TimeModified columns.
        return new Entity
        {
            // Required Key Fields
            Id = Context.TryParseString("ListID", trim: true),
            Class_Id = Context.TryParseString("ClassRef_ListID", trim: true),
            // Required Fields
            Name = Context.TryParseString("Name", trim: true),
            FullName = Context.TryParseString("FullName", trim: true),
            CompanyName = Context.TryParseString("CompanyName", trim: true),
            Salutation = Context.TryParseString("Salutation", trim: true),
            FirstName = Context.TryParseString("FirstName", trim: true),
            MiddleName = Context.TryParseString("MiddleName", trim: true),
            LastName = Context.TryParseString("LastName", trim: true),
            JobTitle = Context.TryParseString("JobTitle", trim: true),
            Phone = Context.TryParseString("Phone", trim: true),
            Alt_Phone = Context.TryParseString("AltPhone", trim: true),
            Fax = Context.TryParseString("Fax", trim: true),
            AdditionalAddressLabel = Context.TryParseString("AdditionalAddressLabel", trim: true),
            AdditionalAddressValue = Context.TryParseString("AdditionalAddressValue", trim: true),
            Email = Context.TryParseString("Email", trim: true),
            Email_Cc = Context.TryParseString("Email_Cc", trim: true),
            EntityType = EntityTypes.Parse(Context.TryParseString("PrintAs", trim: true)),
            ContactCategoryId = Context.TryParseString("ContactCategoryId_ContactCategoriesSys_ContactManagement", trim: true),
            IsActive = Context.TryParseBool("IsActive"),
            SubLevel = Context.TryParseLong("Sublevel").DefaultIsNull(),
            Custom_Contact_CreditCardExpirationMonth = Context.TryParseLong("Custom_Contact_CreditCardExpirationMonth").DefaultIsNull(),
            Custom_Contact_CreditCardExpirationYear = Context.TryParseLong("Custom_Contact_CreditCardExpirationYear").DefaultIsNull(),
            ParentEntityId = Context.TryParseString("Parent_ListID", trim: true),
            Notes = Context.TryParseString("Notes", trim: true),
            // Only For JobInfo
            JobStatus = jobstatus,
            JobDesc = jobdesc,
            JobTypeRefList = jobtyperef,
            DateJobStarted = datejobstarted,
            DateJobEndDateProjected = datejobendprojection,
            DateJobEndDate = datejobend,

            BillAddress_AttentionTo = Context.TryParseString("BillAddress_ADDR1", trim: true),
            BillAddress_Street_2 = Context.TryParseString("BillAddress_Addr2", trim: true),
            BillAddress_Street_3 = Context.TryParseString("BillAddress_Addr3", trim: true),
            BillAddress_Street_4 = Context.TryParseString("BillAddress_Addr4", trim: true),
            BillAddress_Street_5 = Context.TryParseString("BillAddress_Addr5", trim: true),
            BillAddress_City = Context.TryParseString("BillAddress_City", trim: true),
            BillAddress_State = Context.TryParseString("BillAddress_State", trim: true),
            BillAddress_PostalCode = Context.TryParseString("BillAddress_PostalCode", trim: true),
            BillAddress_Country = Context.TryParseString("BillAddress_Country", trim: true),
            BillAddressNote = Context.TryParseString("BillAddress_Note", trim: true),
            BillAddressBlock_AttentionTo = Context.TryParseString("BillAddressBlock_Addr1", trim: true),
            BillAddressBlock_Line_2 = Context.TryParseString("BillAddressBlock_Addr2", trim: true),
            BillAddressBlock_Line_3 = Context.TryParseString("BillAddressBlock_Addr3", trim: true),
            BillAddressBlock_Line_4 = Context.TryParseString("BillAddressBlock_Addr4", trim: true),
            BillAddressBlock_Line_5 = Context.TryParseString("BillAddressBlock_Addr5", trim: true),
            ShipAddress_AttentionTo = Context.TryParseString("ShipAddress_Addr1", trim: true),
            ShipAddress_Street_2 = Context.TryParseString("ShipAddress_Addr2", trim: true),
            ShipAddress_Street_3 = Context.TryParseString("ShipAddress_Addr3", trim: true),
            ShipAddress_Street_4 = Context.TryParseString("ShipAddress_Addr4", trim: true),
            ShipAddress_Street_5 = Context.TryParseString("ShipAddress_Addr5", trim: true),
            ShipAddress_City = Context.TryParseString("ShipAddress_City", trim: true),
            ShipAddress_State = Context.TryParseString("ShipAddress_State", trim: true),
            ShipAddress_PostalCode = Context.TryParseString("ShipAddress_PostalCode", trim: true),
            ShipAddress_Country = Context.TryParseString("ShipAddress_Country", trim: true),
            ShipAddressNote = Context.TryParseString("ShipAddress_Note", trim: true),
            ShipAddressBlock_AttentionTo = Context.TryParseString("ShipAddressBlock_Addr1", trim: true),
            ShipAddressBlock_Line_2 = Context.TryParseString("ShipAddressBlock_Addr2", trim: true),
            ShipAddressBlock_Line_3 = Context.TryParseString("ShipAddressBlock_Addr3", trim: true),
            ShipAddressBlock_Line_4 = Context.TryParseString("ShipAddressBlock_Addr4", trim: true),
            ShipAddressBlock_Line_5 = Context.TryParseString("ShipAddressBlock_Addr5", trim: true),

            Custom_Contact_PointOfContact = Context.TryParseString("Custom_Contact_PointOfContact", trim: true),
            Custom_Contact_PointOfContact_Alt = Context.TryParseString("Custom_Contact_PointOfContact_Alt", trim: true),
            Custom_Contact_PaymentTerms = Context.TryParseString("Custom_Contact_PaymentTerms", trim: true),
            Custom_Contact_SalesRep = Context.TryParseString("Custom_Contact_SalesRep", trim: true),
            Custom_Contact_SalesTaxCode = Context.TryParseString("Custom_Contact_SalesTaxCode", trim: true),
            Custom_Contact_ItemSalesTax = Context.TryParseString("Custom_Contact_ItemSalesTax", trim: true),
            Custom_Contact_PreferredPaymentMethod = Context.TryParseString("Custom_Contact_PreferredPaymentMethod", trim: true),
            Custom_Contact_PriceLevel = Context.TryParseString("Custom_Contact_PriceLevel", trim: true),
            Custom_Contact_Currency = Context.TryParseString("Custom_Contact_Currency", trim: true),
            Custom_Contact_ResaleNumber = Context.TryParseString("Custom_Contact_ResaleNumber", trim: true),
            Custom_Contact_AccountNumber = Context.TryParseString("Custom_Contact_AccountNumber", trim: true),
            Custom_Contact_PreferredDeliveryMethod = Context.TryParseString("Custom_Contact_PreferredDeliveryMethod", trim: true),
            Custom_Contact_ExternalGuid = Context.TryParseString("Custom_Contact_ExternalGuid", trim: true),
            // Record Level Fields
            Created_At = Context.Created_At( "TimeCreated"),
            Updated_At = Context.Updated_At("TimeModified"),
        };
    }

    /// <summary>
    /// Returns the JobInfo rows as an async sequence of Entity values for the given connection
    /// string and connection type. If no token is passed, Token defaults to CancellationToken.None.
    /// SelectQuery can be const because the interpolated verbatim string has no holes; adding a
    /// non-constant hole would stop it compiling as const.
    /// </summary>
    public static IAsyncEnumerable<Entity> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Parser reads every column by its alias here, so renaming a column or alias here needs the
        // matching name changed in Parser, or every row fails. Rows come back oldest
        // TimeCreated first.
        const string SelectQuery = @$"Select [ListID], [Name], [FullName], [CompanyName], [Salutation], [FirstName], [MiddleName], [LastName]
, [JobTitle], [Phone], [AltPhone], [Fax], [AdditionalNotes1_AdditionalNotes] AdditionalAddressLabel, [AdditionalNotes2_AdditionalNotes] AdditionalAddressValue, [Email], [EmailCc_AdditionalNotes] Email_Cc
, [PrintAs], [ContactCategoryId_ContactCategoriesSys_ContactManagement], [IsActive], [ContactCategoryId_ContactCategoriesSys_ContactManagement], [Sublevel], [ClassRef_ListID]
, [UserDefinedField_02_AdditionalNotes] AS [Custom_Contact_CreditCardExpirationMonth], [UserDefinedField_03_AdditionalNotes] AS [Custom_Contact_CreditCardExpirationYear], [Parent_ListID]
, [Notes_Job_Job] [Notes_Job_Job], [JobStatus_Job_Job] [JobStatus_Job_Job], [JobDesc_Job_Job] [JobDesc_Job_Job], [JobTypeRef_Job_Job] [JobTypeRef_Job_Job], [DateJobStarted_Job_Job] [DateJobStarted_Job_Job], [DateJobEndProjection_Job_Job] [DateJobEndProjection_Job_Job], [DateJobEnd_Job_Job] [DateJobEnd_Job_Job]
, [BillAddress_ADDR1] [BillAddress_ADDR1], [BillAddress_Addr2] [BillAddress_Addr2], [BillAddress_Addr3] [BillAddress_Addr3], [BillAddress_Addr4] [BillAddress_Addr4], [BillAddress_Addr5] [BillAddress_Addr5], [BillAddress_City] [BillAddress_City], [BillAddress_State] [BillAddress_State], [BillAddress_PostalCode] [BillAddress_PostalCode], [BillAddress_Country] [BillAddress_Country], [BillAddress_Note] [BillAddress_Note]
, [BillAddressBlock_Addr1] [BillAddressBlock_Addr1], [BillAddressBlock_Addr2] [BillAddressBlock_Addr2], [BillAddressBlock_Addr3] [BillAddressBlock_Addr3], [BillAddressBlock_Addr4] [BillAddressBlock_Addr4], [BillAddressBlock_Addr5] [BillAddressBlock_Addr5]
, [ShipAddress_Addr1] [ShipAddress_Addr1], [ShipAddress_Addr2] [ShipAddress_Addr2], [ShipAddress_Addr3] [ShipAddress_Addr3], [ShipAddress_Addr4] [ShipAddress_Addr4], [ShipAddress_Addr5] [ShipAddress_Addr5], [ShipAddress_City] [ShipAddress_City], [ShipAddress_State] [ShipAddress_State], [ShipAddress_PostalCode] [ShipAddress_PostalCode], [ShipAddress_Country] [ShipAddress_Country], [ShipAddress_Note] [ShipAddress_Note]
, [ShipAddressBlock_Addr1] [ShipAddressBlock_Addr1], [ShipAddressBlock_Addr2] [ShipAddressBlock_Addr2], [ShipAddressBlock_Addr3] [ShipAddressBlock_Addr3], [ShipAddressBlock_Addr4] [ShipAddressBlock_Addr4], [ShipAddressBlock_Addr5] [ShipAddressBlock_Addr5]
, [UserDefinedField_00_AdditionalNotes] [Custom_Contact_PointOfContact], [UserDefinedField_01_AdditionalNotes] [Custom_Contact_PointOfContact_Alt], [TermsRef_ListID] [Custom_Contact_PaymentTerms], [SalesRepRef_ListID] [Custom_Contact_SalesRep]
, [SalesTaxCodeRef_ListID] [Custom_Contact_SalesTaxCode], [ItemSalesTaxRef_ListID] [Custom_Contact_ItemSalesTax], [PaymentMethodRef_ListID] [Custom_Contact_PreferredPaymentMethod], [PriceLevelRef_ListID] [Custom_Contact_PriceLevel], [CurrencyRef_ListID] [Custom_Contact_Currency], [ResaleNumber] [Custom_Contact_ResaleNumber]
, [AccountNumber] [Custom_Contact_AccountNumber], [UserDefinedField_06_AdditionalNotes] Custom_Contact_PreferredDeliveryMethod, [ExternalGUID] [Custom_Contact_ExternalGuid], [TimeCreated], [TimeModified], [Notes]
From [qbmigration].[JobInfo]
Order By [TimeCreated]
";

        // Connection handling, row reading and cancellation are left to LegacyParser.ListAsync.
        // This method supplies only the query, the parser and the token.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SelectQuery, Token);
    }
}
