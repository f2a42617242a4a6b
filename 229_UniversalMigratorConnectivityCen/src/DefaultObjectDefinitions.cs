/*
 * Builds a fixed catalogue that maps each migrated record kind to a numeric type Id, a display
 * name and the numeric field ids and labels used to address that kind's fields. Twenty get-only
 * static properties hold the entries, and the static constructor fills them all on first access,
 * so callers need no setup call. A caller pairs a type Id with a field from the same entry, for
 * example Contact.Id 3 with Contact.Fields.Name_First.FieldId 1000389. The constructor first
 * builds nine common field definitions and then places them in the entries. Some entries leave
 * ImportId, Type or ReferenceCode null, and some fields carry FieldId 0, so readers must check
 * both before use.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

/// <summary>
/// Static catalogue of the built-in record types. Each entry pairs a type Id with the field ids and
/// labels used to read and write that type during migration.
/// </summary>
public static class DefaultObjectDefinitions
{
    /// <summary>
    /// Activity, type Id 32, takes activeStatus. Its money fields come in Actual and Billable
    /// pairs: Rate_Billable 3202, Units_Billable 3201 and Total_Billable 3251 sit beside
    /// Rate_Actual 3270, Units_Actual 3269 and Total_Actual 3274. Total_Expected (1001100) is
    /// labelled for WIP only. ReferenceCode is null. Type uses field 3254, whose label is
    /// "Category". IsFlatRate, IsNonBillable and IsNonVisible (3257, 3255, 3256) are separate
    /// flags, not values of one field.
    /// </summary>
    public static DefaultActivityDefinition Activity { get; }
    /// <summary>
    /// ActivityCategory, type Id 31, is one of the few entries that fill ImportId (3094), Type
    /// (3106) and ReferenceCode (3108). Type and ExpenseType each have a matching set of key/value
    /// pairs. An expense category with a hard cost would put "Expense" in field 3106 and "Hard
    /// Cost" in field 3107. A time category would use Type_Time, and the ExpenseType pairs would
    /// then have no role. Rate (3102) and Taxable (3103) sit beside them.
    /// </summary>
    public static DefaultActivityCategoryDefinition ActivityCategory { get; }
    /// <summary>
    /// Attachment, type Id 17, takes activeFlag ("Active") rather than activeStatus. It can link to
    /// a Matter (1000239) or a PotentialNewClient (1002177). The file itself is described by
    /// OriginalPath 1235, ExtraPath 1413, Size 1414 and Version 1417. Its ImportId is 1418, the
    /// same number as EventEntry's Completion_Date. A lookup by field id alone would mix these two
    /// up, so the type Id has to be part of the lookup.
    /// </summary>
    public static DefaultAttachmentDefinition Attachment { get; }
    /// <summary>
    /// Contact, type Id 3, takes activeFlag. The name is split into First 1000389, Middle 1001053
    /// and Last 1000390, and Prefix carries FieldId 0. Company_Id (1025) is labelled "Legal
    /// Organization". Status uses 1245, the same number as EventEntry's Completion_Status, so the
    /// type Id must be included when matching on it.
    /// </summary>
    public static DefaultContactDefinition Contact { get; }
    /// <summary>
    /// Communication, type Id 16, takes activeFlag and has no Type or ReferenceCode. Sender and
    /// recipients are held in five text fields: FromName 1602, FromAddress 1603, To 1605, CC 1606
    /// and BCC 1607. The body is kept twice, as HTML (1611) and as text (1610). There are three
    /// dates. DateSent is 1615 and DateReceived is 1614, while DateFiled uses 1111 under the label
    /// "Received At".
    /// </summary>
    public static DefaultCommunicationDefinition Communication { get; }
    /// <summary>
    /// Credit, type Id 47, takes activeFlag. Three amount fields are defined: Amount 4702,
    /// Amount_Applied 4851 and Amount_Available 4852. Its Description is a fresh definition with
    /// the same id and label as the shared description (1211, "Description"). That makes it a
    /// separate object with equal contents rather than the shared one. It also defines AlternateKey
    /// 1010 and AccountId 4706.
    /// </summary>
    public static DefaultCreditDefinition Credit { get; }
    /// <summary>
    /// CreditAllocation, type Id 50, takes activeFlag. It joins a credit (CreditId 5047) to an
    /// invoice through InvoiceId 5030 and PostedInvoiceId 3333, and files it under CategoryId 5011.
    /// It defines no Description field. Amount is 5001 and Date is 5002.
    /// </summary>
    public static DefaultCreditAllocationDefinition CreditAllocation { get; }
    /// <summary>
    /// EmailAddress, type Id 7, lists its common fields in a different order from most entries but
    /// assigns the same shared definitions, plus AlternateKey 1010. The address itself is field
    /// 1259, and Description is the shared 1211.
    /// </summary>
    public static DefaultEmailAddressDefinition EmailAddress { get; }
    /// <summary>
    /// EventEntry, type Id 2. Its Name is a copy of the shared name that keeps FieldId 1026 but is
    /// labelled "Title". Timing uses Date_Due 1215 ("Agenda"), Date_From 1216, Date_Till 1217 and
    /// All_Day_Event 1221. Completion_Status (1245) has five pairs whose Key equals Value, from
    /// "Complete" to "Other". Users uses field 23. Priority uses 1603, which is also
    /// Communication's FromAddress.
    /// </summary>
    public static DefaultEventEntryDefinition EventEntry { get; }
    /// <summary>
    /// Invoice, type Id 30, has no ImportId, so it is identified by ReferenceCode 3001 ("Number").
    /// Totals and balances come in posted and unposted pairs. Only the posted ones have real ids:
    /// Total 3054 and Balance 3053. The unposted ones and PostingStatus carry FieldId 0. Issued_At
    /// 3002, Due_At 3070 and the approval pair 1000431/1000430 record the invoice's dates and
    /// approver. MatterId is 100151.
    /// </summary>
    public static DefaultInvoiceDefinition Invoice { get; }
    /// <summary>
    /// LinkedName, type Id 1024, ties a matter (Matter_Name 1001126) to another contact
    /// (Contact_Name 1001104). Role uses field 1001105 under the label "Name", which is a different
    /// field from the shared Name (1026). ReferenceCode reuses 3001 "Number", the same id and label
    /// as Invoice's ReferenceCode.
    /// </summary>
    public static DefaultLinkedNameDefinition LinkedName { get; }
    /// <summary>
    /// Matter, type Id 1001, has two reference codes: ReferenceCode 1082 and ReferenceCode_Custom
    /// 1083. Stage is field 1000049, labelled "Status". Opened_At 1050 and Closed_At 1051 bound the
    /// matter's life. Its Description is its own field 1000014, not the shared 1211.
    /// ClientContact_Id 1000022 holds the client contact.
    /// </summary>
    public static DefaultMatterDefinition Matter { get; }
    /// <summary>
    /// Note, type Id 14, keeps its text in the shared Description (1211). It has three link fields:
    /// ContactId 1001427, MatterId 1000902 and UserId 1001054.
    /// </summary>
    public static DefaultNoteDefinition Note { get; }
    /// <summary>
    /// Payment, type Id 48, takes activeStatus even though Credit takes activeFlag. The receipt is
    /// described by DateReceived 4802, ReceivedFrom 4834 and Amount 4801. Amount_Applied and
    /// Amount_Available give how much of it has been allocated. ImportId is 4808, Type 4803,
    /// ReferenceCode 4804 and AccountId 4805.
    /// </summary>
    public static DefaultPaymentDefinition Payment { get; }
    /// <summary>
    /// PaymentAllocation, type Id 33, joins a payment (PaymentId 3332) to an invoice through
    /// InvoiceId 3330 and PostedInvoiceId 3333. Amount is 3301 and Date is 3302, and it is filed
    /// under CategoryId 3311. Unlike CreditAllocation it has a Description, which is a fresh
    /// definition with id 1211.
    /// </summary>
    public static DefaultPaymentAllocationDefinition PaymentAllocation { get; }
    /// <summary>
    /// PhoneNumber, type Id 58, has the same common set as EmailAddress, including AlternateKey
    /// 1010 and the shared Description. The parts of the number are Country 5801, Phone 1035,
    /// Extension 1080 and Value 1036.
    /// </summary>
    public static DefaultPhoneNumberDefinition PhoneNumber { get; }
    /// <summary>
    /// PostalAddress, type Id 53, uses a run of ids for the address lines: Address1 to Address3 are
    /// 1027 to 1029, then City 1030, Region 1031, PostalCode 1032 and Country 1033, with County
    /// outside the run at 1395. Country has the label "Country Code", as in PhoneNumber, but a
    /// different id (1033 versus 5801). So a field has to be chosen by type, not by label.
    /// </summary>
    public static DefaultPostalAddressDefinition PostalAddress { get; }
    /// <summary>
    /// PotentialNewClient, type Id 1010, uses the same number as the AlternateKey field id in
    /// several entries. Type ids and field ids are separate number spaces and should not be
    /// compared with each other. It can link to a Contact (1000397) and a Matter (1000396), and it
    /// has its own Status (1000379), PracticeArea (1000380) and Description (1000381).
    /// </summary>
    public static DefaultPotentialNewClientDefinition PotentialNewClient { get; }
    /// <summary>
    /// User, type Id 1, is identified by ReferenceCode 1436 ("User ID"). Name fields are Full 1437,
    /// First 1014, Middle 1017 and Last 1015. The rate, cell phone, work email and work phone
    /// fields have labels but FieldId 0.
    /// </summary>
    public static DefaultUserDefinition User { get; }
    /// <summary>
    /// UserContact, type Id 4, defines no fields of its own apart from ReferenceCode 1436.
    /// </summary>
    public static DefaultUserContactDefinition UserContact { get; }

    /// <summary>
    /// This runs once, before the first access to any property, and it is the only place the
    /// get-only properties are assigned. An exception thrown here resurfaces as a
    /// TypeInitializationException on every later access to the class.
    /// </summary>
    static DefaultObjectDefinitions()
    {
        // The nine field definitions declared here are shared. The same instance is assigned to
        // every type that uses it, so one record type cannot hold its own copy of these fields
        // unless it takes one with a `with` expression.
        var activeFlag = new DefaultFieldDefinition { FieldId = 1, Label = "Active" };
        // activeStatus has the same FieldId (1) as activeFlag and differs only in its label.
        // Fifteen entries take activeStatus. The other five take activeFlag: Attachment,
        // Communication, Contact, Credit and CreditAllocation. Changing either label changes only
        // the entries that use that one.
        var activeStatus = new DefaultFieldDefinition { FieldId = 1, Label = "Active Status" };
        // Field ids 1 to 6 form the common header shared by every entry, whose Owned_By,
        // Created_By, Created_At, Updated_At and Class all come from these variables. Owned_By is
        // id 5, labelled "Assignee". The active field (id 1) comes from activeFlag or activeStatus
        // instead.
        var ownedBy = new DefaultFieldDefinition { FieldId = 5, Label = "Assignee" };
        // The creator is id 6 and the creation time (below) is id 3. The creation time comes
        // before the update time (id 4) in numbering but is declared after the creator.
        var createdBy = new DefaultFieldDefinition { FieldId = 6, Label = "Created by" };
        // Created_At uses id 3 and is assigned unchanged to all twenty entries.
        var createdAt = new DefaultFieldDefinition { FieldId = 3, Label = "Created on" };
        // Updated_At uses id 4 and is assigned unchanged to all twenty entries. Editing this one
        // definition changes the update field for every type.
        var updatedAt = new DefaultFieldDefinition { FieldId = 4, Label = "Last updated on" };
        // Class uses id 2. Activity and EventEntry give key/value pairs for it, such as Class_Time
        // or Class_CalendarEntry, which select the kind of record stored in this one field.
        var customClass = new DefaultFieldDefinition { FieldId = 2, Label = "Custom Class" };
        // Name uses id 1026. Every entry takes it, and EventEntry and Matter take it through a
        // `with` copy relabelled "Title" that keeps id 1026.
        var name = new DefaultFieldDefinition { FieldId = 1026, Label = "Name" };
        // Description uses id 1211. Seven entries assign this variable directly. Credit, Payment
        // and PaymentAllocation build new definitions with the same id and label. Attachment,
        // Matter and PotentialNewClient use other ids, and PostalAddress uses 1211 for its
        // AlternateKey instead.
        var description = new DefaultFieldDefinition { FieldId = 1211, Label = "Description" };
        
        // Activity records cover both time and expense entries. The Class field tells them apart,
        // using the Class_Time and Class_Expense key/value pairs.
        Activity = new()
        {
            Id = 32,
            Name = "Activity",
            Fields = new()
            {
                ActiveStatus = activeStatus,
                Owned_By = ownedBy,
                Created_By = createdBy,
                Created_At = createdAt,
                Updated_At = updatedAt,
                Class = customClass,
                Class_Time = new() { Key = "Time", Value = "Time" },
                Class_Expense = new() { Key = "Expense", Value = "Expense" },
                Name = name,
                ImportId = new() { FieldId = 3294, Label = "Migration Import ID" },
                Type = new() { FieldId = 3254, Label = "Category" },
                ReferenceCode = null,
                InvoiceId = new() { FieldId = 3230, Label = "Invoice" },
                MatterId = new() { FieldId = 1000220, Label = "Matter" },
                UserId = new() { FieldId = 3253, Label = "Person" },
                ActivityTag1 = new() { FieldId = 3231, Label = "Product" },
                ActivityTag2 = new() { FieldId = 3268, Label = "Activity Tag 2" },
                Date = new() { FieldId = 3252, Label = "Date" },
                Description = description,
                Notes = new() { FieldId = 3258, Label = "Note" },
                Rate_Actual = new() { FieldId = 3270, Label = "Rate Actual" },
                Rate_Billable = new() { FieldId = 3202, Label = "Rate Billable" },
                Units_Actual = new() { FieldId = 3269, Label = "Units Actual" },
                Units_Billable = new() { FieldId = 3201, Label = "Units Billable" },
                Total_Actual = new() { FieldId = 3274, Label = "Total Actual" },
                Total_Billable = new() { FieldId = 3251, Label = "Total Billable" },
                Total_Expected = new() { FieldId = 1001100, Label = "Total Expected (if WIP)" },
                IsFlatRate = new() { FieldId = 3257, Label = "Is Flat Rate" },
                IsNonBillable = new() { FieldId = 3255, Label = "Is Non Billable" },
                IsNonVisible = new() { FieldId = 3256, Label = "Is Non Visible" }
            }
        };

        // The Type_* and ExpenseType_* pairs are the literal values written to the Type and
        // ExpenseType fields. Key and Value are identical strings, so either one can be sent.
        ActivityCategory = new()
        {
            Id = 31,
            Name = "Activity Category",
            Fields = new()
            {
                ActiveStatus = activeStatus,
                Owned_By = ownedBy,
                Created_By = createdBy,
                Created_At = createdAt,
                Updated_At = updatedAt,
                Class = customClass,
                Name = name,
                ImportId = new() { FieldId = 3094, Label = "Migration Import ID" },
                Type = new() { FieldId = 3106, Label = "Category" },
                ReferenceCode = new() { FieldId = 3108, Label = "Reference Code" },
                Description = description,
                ExpenseType = new() { FieldId = 3107, Label = "Expense Type" },
                Rate = new() { FieldId = 3102, Label = "Rate/Price" },
                Taxable = new() { FieldId = 3103, Label = "Taxable" },
                Type_Time = new() { Key = "Time", Value = "Time" },
                Type_Expense = new() { Key = "Expense", Value = "Expense" },
                ExpenseType_HardCost = new() { Key = "Hard Cost", Value = "Hard Cost" },
                ExpenseType_SoftCost = new() { Key = "Soft Cost", Value = "Soft Cost" }
            }
        };

        // In this type, Description uses its own field id (1000247) instead of the shared
        // description. Type and ReferenceCode are null, so there is no such field to map for
        // attachments.
        Attachment = new()
        {
            Id = 17,
            Name = "Attachment",
            Fields = new()
            {
                ActiveStatus = activeFlag,
                Owned_By = ownedBy,
                Created_By = createdBy,
                Created_At = createdAt,
                Updated_At = updatedAt,
                Class = customClass,
                Name = name,
                Category = new() { FieldId = 1000242, Label = "Attachment Category" },
                DocumentCode = new() { FieldId = 1000427, Label = "Attachment ID" },
                Description = new() { FieldId = 1000247, Label = "Type" },
                ExtraPath = new() { FieldId = 1413, Label = "ExtraPath" },
                ImportId = new() { FieldId = 1418, Label = "Migration Import ID" },
                Matter = new() { FieldId = 1000239, Label = "Matter" },
                OriginalPath = new() { FieldId = 1235, Label = "OriginalPath" },
                PotentialNewClient = new() { FieldId = 1002177, Label = "Potential New Client" },
                ReferenceCode = null,
                Size = new() { FieldId = 1414, Label = "Size" },
                Type = null,
                Version = new() { FieldId = 1417, Label = "Version" }
            }
        };

        // ImportId is null for communications. Anything that matches re-imported rows by import id
        // has to skip this type or handle the null.
        Communication = new()
        {
            Id = 16,
            Name = "Communication",
            Fields = new()
            {
                ActiveStatus = activeFlag,
                Owned_By = ownedBy,
                Created_By = createdBy,
                Created_At = createdAt,
                Updated_At = updatedAt,
                Class = customClass,
                Name = name,
                ImportId = null,
                Type = null,
                ReferenceCode = null,
                Contact = new() { FieldId = 1000961, Label = "Contact" },
                Matter = new() { FieldId = 1000960, Label = "Matter ID" },
                IsMsg = new() { FieldId = 1626, Label = "Type (call/email)" },
                FromName = new() { FieldId = 1602, Label = "From Name" },
                FromAddress = new() { FieldId = 1603, Label = "From Address" },
                To = new() { FieldId = 1605, Label = "To" },
                CC = new() { FieldId = 1606, Label = "CC" },
                BCC = new() { FieldId = 1607, Label = "BCC" },
                Subject = new() { FieldId = 1633, Label = "Subject" },
                BodyHtml = new() { FieldId = 1611, Label = "Body (HTML)" },
                BodyText = new() { FieldId = 1610, Label = "Body (Text)" },
                Direction = new() { FieldId = 1601, Label = "Direction" },
                DateSent = new() { FieldId = 1615, Label = "Date Sent" },
                DateReceived = new() { FieldId = 1614, Label = "Date Received" },
                DateFiled = new() { FieldId = 1111, Label = "Received At" }
            }
        };

        // ImportId, Type and ReferenceCode are all populated here. Contacts can therefore be
        // matched on import id as well as on the internal id.
        Contact = new()
        {
            Id = 3,
            Name = "Contact",
            Fields = new()
            {
                ActiveStatus = activeFlag,
                Owned_By = ownedBy,
                Created_By = createdBy,
                Created_At = createdAt,
                Updated_At = updatedAt,
                Class = customClass,
                Name = name,
                ImportId = new() { FieldId = 1001090, Label = "Migration Import ID" },
                Type = new() { FieldId = 1001807, Label = "Category" },
                ReferenceCode = new() { FieldId = 3643, Label = "Internal ID" },
                Company_Id = new() { FieldId = 1025, Label = "Legal Organization" },
                Name_First = new() { FieldId = 1000389, Label = "First Name" },
                Name_Middle = new() { FieldId = 1001053, Label = "Middle Name" },
                Name_Last = new() { FieldId = 1000390, Label = "Last Name" },
                Prefix = new() { FieldId = 0, Label = "Name Prefix" },
                Suffix = new() { FieldId = 10001054, Label = "Name Suffix" },
                Status = new() { FieldId = 1245, Label = "Status" },
                SocialSecurityNumber = new() { FieldId = 1000661, Label = "Social Security Number" },
                DateOfBirth = new() { FieldId = 1000641, Label = "Date of Birth" }
            }
        };

        // Field ids are not unique across the catalogue. For example, 4833 and 4851 appear in both
        // Credit and Payment, and 1211 appears in several types. A field has to be looked up by
        // the type Id together with the FieldId.
        Credit = new()
        {
            Id = 47,
            Name = "Credit",
            Fields = new()
            {
                ActiveStatus = activeFlag,
                Owned_By = ownedBy,
                Created_By = createdBy,
                Created_At = createdAt,
                Updated_At = updatedAt,
                Class = customClass,
                Name = name,
                ImportId = new() { FieldId = 3098, Label = "Migration Import ID" },
                Type = new() { FieldId = 4704, Label = "Category" },
                ReferenceCode = new() { FieldId = 4705, Label = "Reference Code" },
                ClientId = new() { FieldId = 4833, Label = "Client" },
                ContactId = new() { FieldId = 4832, Label = "Client Contact ID" },
                MatterId = new() { FieldId = 1000487, Label = "Matter ID" },
                AccountId = new() { FieldId = 4706, Label = "Account ID" },
                AlternateKey = new() { FieldId = 1010, Label = "Alternate Key" },
                Amount = new() { FieldId = 4702, Label = "Amount" },
                Amount_Applied = new() { FieldId = 4851, Label = "Amount Applied" },
                Amount_Available = new() { FieldId = 4852, Label = "Amount Available" },
                Date = new() { FieldId = 4703, Label = "Date" },
                Description = new() { FieldId = 1211, Label = "Description" }
            }
        };

        // CreditAllocation uses the same ImportId, MatterId and PostedInvoiceId ids as
        // PaymentAllocation (3400, 3399, 3333). Only the type Id (50 versus 33) keeps them apart.
        CreditAllocation = new()
        {
            Id = 50,
            Name = "Credit Allocation",
            Fields = new()
            {
                ActiveStatus = activeFlag,
                Owned_By = ownedBy,
                Created_By = createdBy,
                Created_At = createdAt,
                Updated_At = updatedAt,
                Class = customClass,
                Name = name,
                ImportId = new() { FieldId = 3400, Label = "Migration Import ID" },
                Type = null,
                ReferenceCode = null,
                CategoryId = new() { FieldId = 5011, Label = "Credit Category" },
                CreditId = new() { FieldId = 5047, Label = "Credit ID" },
                MatterId = new() { FieldId = 3399, Label = "Matter ID" },
                InvoiceId = new() { FieldId = 5030, Label = "Invoice ID" },
                PostedInvoiceId = new() { FieldId = 3333, Label = "Posted Invoice ID" },
                Amount = new() { FieldId = 5001, Label = "Amount" },
                Date = new() { FieldId = 5002, Label = "Date" }
            }
        };

        // EmailAddress and PhoneNumber take activeStatus rather than activeFlag. ImportId, Type
        // and ReferenceCode are null for both, so these records carry no migration import id.
        EmailAddress = new()
        {
            Id = 7,
            Name = "EmailAddress",
            Fields = new()
            {
                ActiveStatus = activeStatus,
                AlternateKey = new() { FieldId = 1010, Label = "Alternate Key" },
                Class = customClass,
                Created_At = createdAt,
                Created_By = createdBy,
                ImportId = null,
                Name = name,
                Owned_By = ownedBy,
                ReferenceCode = null,
                Updated_At = updatedAt,
                Type = null,
                EmailAddress = new() { FieldId = 1259, Label = "Email Address" },
                Description = description
            }
        };

        // EventEntry holds both calendar events and tasks. Class_CalendarEntry and Class_TaskEntry
        // differ in Key and Value ("Calendar"/"Event", "Tasks"/"Task"), so callers must pick the
        // side they need.
        EventEntry = new()
        {
            Id = 2,
            Name = "EventEntry",
            Fields = new()
            {
                ActiveStatus = activeStatus,
                Owned_By = ownedBy,
                Created_By = createdBy,
                Created_At = createdAt,
                Updated_At = updatedAt,
                Class = customClass,
                Class_CalendarEntry = new() { Key = "Calendar", Value = "Event" },
                Class_TaskEntry = new() { Key = "Tasks", Value = "Task" },
                Name = name with { Label = "Title" },
                ImportId = new() { FieldId = 1605, Label = "Migration Import ID" },
                Type = null,
                ReferenceCode = null,
                ContactId = new() { FieldId = 1000079, Label = "Contact ID" },
                MatterId = new() { FieldId = 1000066, Label = "Matter ID" },
                Priority = new() { FieldId = 1603, Label = "Priority" },
                Description = description,
                Location = new() { FieldId = 1220, Label = "Location" },
                Notes = new() { FieldId = 1000082, Label = "Notes" },
                All_Day_Event = new() { FieldId = 1221, Label = "All-day Event" },
                Date_From = new() { FieldId = 1216, Label = "Due Date/Start" },
                Date_Till = new() { FieldId = 1217, Label = "Due Time/End" },
                Date_Due = new() { FieldId = 1215, Label = "Agenda" },
                Completion_Date = new() { FieldId = 1418, Label = "Completion Date" },
                Completion_Status = new() { FieldId = 1245, Label = "Completion Status" },
                Completion_Status_Complete = new() { Key = "Complete", Value = "Complete" },
                Completion_Status_Rescheduled = new() { Key = "Rescheduled", Value = "Rescheduled" },
                Completion_Status_Deferred = new() { Key = "Deferred", Value = "Deferred" },
                Completion_Status_Cancelled = new() { Key = "Cancelled", Value = "Cancelled" },
                Completion_Status_Other = new() { Key = "Other", Value = "Other" },
                Users = new() { FieldId = 23, Label = "Associated Users" }
            }
        };

        // Total_Expected, Balance_Expected and PostingStatus carry FieldId 0. Across the
        // catalogue, 0 appears on several unrelated fields, so it cannot be used to identify a
        // single field.
        Invoice = new()
        {
            Id = 30,
            Name = "Invoice",
            Fields = new()
            {
                ActiveStatus = activeStatus,
                Owned_By = ownedBy,
                Created_By = createdBy,
                Created_At = createdAt,
                Updated_At = updatedAt,
                Class = customClass,
                Name = name,
                ImportId = null,
                Type = null,
                ReferenceCode = new() { FieldId = 3001, Label = "Number" },
                ClientId = new() { FieldId = 3004, Label = "Client" },
                MatterId = new() { FieldId = 100151, Label = "Matter ID" },
                Date_From = new() { FieldId = 3005, Label = "Date From" },
                Date_Till = new() { FieldId = 3006, Label = "Date Till" },
                Total = new() { FieldId = 3054, Label = "Total Posted" },
                Total_Expected = new() { FieldId = 0, Label = "Total Unposted" },
                Balance = new() { FieldId = 3053, Label = "Balance Posted" },
                Balance_Expected = new() { FieldId = 0, Label = "Balance Unposted" },
                Approved_At = new() { FieldId = 1000431, Label = "Approved On" },
                Issued_At = new() { FieldId = 3002, Label = "Issued on" },
                Due_At = new() { FieldId = 3070, Label = "Due Date" },
                Approved_By = new() { FieldId = 1000430, Label = "Approved by" },
                Description = description,
                PostingStatus = new() { FieldId = 0, Label = "Posting status" }
            }
        };

        // The type Id 1024 is the only value here above the range of the other small ids, apart
        // from Matter (1001) and PotentialNewClient (1010).
        LinkedName = new()
        {
            Id = 1024,
            Name = "Linked Name",
            Fields = new()
            {
                ActiveStatus = activeStatus,
                Owned_By = ownedBy,
                Created_By = createdBy,
                Created_At = createdAt,
                Updated_At = updatedAt,
                Class = customClass,
                Name = name,
                ImportId = null,
                Type = null,
                ReferenceCode = new() { FieldId = 3001, Label = "Number" },
                Matter_Name = new() { FieldId = 1001126, Label = "Matter Name" },
                Matter_Id = new() { FieldId = 1001128, Label = "Matter ID" },
                Contact_Name = new() { FieldId = 1001104, Label = "Other Contacts Name" },
                Contact_Id = new() { FieldId = 1001128, Label = "Other Contact ID" },
                Role = new() { FieldId = 1001105, Label = "Name" }
            }
        };

        // Matter also relabels the shared name field as "Title" through a copy. Its ImportId
        // carries FieldId 0.
        Matter = new()
        {
            Id = 1001,
            Name = "Matter",
            Fields = new()
            {
                ActiveStatus = activeStatus,
                Owned_By = ownedBy,
                Created_By = createdBy,
                Created_At = createdAt,
                Updated_At = updatedAt,
                Class = customClass,
                Name = name with { Label = "Title" },
                ImportId = new() { FieldId = 0, Label = "Migration Import ID" },
                Type = new() { FieldId = 1054, Label = "Category" },
                ReferenceCode = new() { FieldId = 1082, Label = "Reference Code" },
                ClientContact_Id = new() { FieldId = 1000022, Label = "Client Contact ID" },
                Subject = new() { FieldId = 1001000, Label = "Subject" },
                Description = new() { FieldId = 1000014, Label = "Description" },
                ReferenceCode_Custom = new() { FieldId = 1083, Label = "Reference Code (Custom)" },
                Stage = new() { FieldId = 1000049, Label = "Status" },
                Opened_At = new() { FieldId = 1050, Label = "Date Opened" },
                Closed_At = new() { FieldId = 1051, Label = "Date Closed" },
                PracticeArea = new() { FieldId = 1054, Label = "Practice Area" }
            }
        };

        // Notes have no ImportId, Type or ReferenceCode. They link to a contact, a matter and a
        // user only through the three id fields below.
        Note = new()
        {
            Id = 14,
            Name = "Note",
            Fields = new()
            {
                ActiveStatus = activeStatus,
                Owned_By = ownedBy,
                Created_By = createdBy,
                Created_At = createdAt,
                Updated_At = updatedAt,
                Class = customClass,
                Name = name,
                ImportId = null,
                Type = null,
                ReferenceCode = null,
                Description = description,
                ContactId = new() { FieldId = 1001427, Label = "Contact" },
                MatterId = new() { FieldId = 1000902, Label = "Matter" },
                UserId = new() { FieldId = 1001054, Label = "User" }
            }
        };

        // The ContactId and ClientId ids match those in Credit (4832, 4833), while
        // Amount_Available differs (4853 here, 4852 in Credit).
        Payment = new()
        {
            Id = 48,
            Name = "Payment",
            Fields = new()
            {
                ActiveStatus = activeStatus,
                Owned_By = ownedBy,
                Created_By = createdBy,
                Created_At = createdAt,
                Updated_At = updatedAt,
                Class = customClass,
                Name = name,
                ImportId = new() { FieldId = 4808, Label = "Migration Import ID" },
                Type = new() { FieldId = 4803, Label = "Category" },
                ReferenceCode = new() { FieldId = 4804, Label = "Reference Code" },
                ClientId = new() { FieldId = 4833, Label = "Client" },
                ContactId = new() { FieldId = 4832, Label = "Other Contact ID" },
                MatterId = new() { FieldId = 1000959, Label = "Matter ID" },
                AccountId = new() { FieldId = 4805, Label = "Account ID" },
                Description = new() { FieldId = 1211, Label = "Description" },
                DateReceived = new() { FieldId = 4802, Label = "Date" },
                ReceivedFrom = new() { FieldId = 4834, Label = "Received From" },
                Amount = new() { FieldId = 4801, Label = "Amount" },
                Amount_Applied = new() { FieldId = 4851, Label = "Amount Applied" },
                Amount_Available = new() { FieldId = 4853, Label = "Amount Available" }
            }
        };

        // PaymentAllocation is the only allocation type that defines Type (3303). In
        // CreditAllocation, Type is null.
        PaymentAllocation = new()
        {
            Id = 33,
            Name = "Payment Allocation",
            Fields = new()
            {
                ActiveStatus = activeStatus,
                Owned_By = ownedBy,
                Created_By = createdBy,
                Created_At = createdAt,
                Updated_At = updatedAt,
                Class = customClass,
                Name = name,
                ImportId = new() { FieldId = 3400, Label = "Migration Import ID" },
                Type = new() { FieldId = 3303, Label = "Type" },
                ReferenceCode = null,
                CategoryId = new() { FieldId = 3311, Label = "Category" },
                MatterId = new() { FieldId = 3399, Label = "Matter ID" },
                PaymentId = new() { FieldId = 3332, Label = "Payment ID" },
                InvoiceId = new() { FieldId = 3330, Label = "Invoice ID" },
                PostedInvoiceId = new() { FieldId = 3333, Label = "Posted Invoice ID" },
                Description = new() { FieldId = 1211, Label = "Description" },
                Date = new() { FieldId = 3302, Label = "Date" },
                Amount = new() { FieldId = 3301, Label = "Amount" }
            }
        };

        // The number is split across Country, Phone and Extension. Value (1036) is a separate
        // field from Phone (1035).
        PhoneNumber = new()
        {
            Id = 58,
            Name = "PhoneNumber",
            Fields = new()
            {
                ActiveStatus = activeStatus,
                AlternateKey = new() { FieldId = 1010, Label = "Alternate Key" },
                Class = customClass,
                Created_At = createdAt,
                Created_By = createdBy,
                ImportId = null,
                Name = name,
                Owned_By = ownedBy,
                ReferenceCode = null,
                Updated_At = updatedAt,
                Type = null,
                Description = description,
                Country = new() { FieldId = 5801, Label = "Country Code" },
                Extension = new() { FieldId = 1080, Label = "Extension" },
                Phone = new() { FieldId = 1035, Label = "Phone Number" },
                Value = new() { FieldId = 1036, Label = "Value" }
            }
        };

        // AlternateKey here uses id 1211, whereas EmailAddress and PhoneNumber use 1010 for the
        // same property name.
        PostalAddress = new()
        {
            Id = 53,
            Name = "Postal Address",
            Fields = new()
            {
                ActiveStatus = activeStatus,
                Owned_By = ownedBy,
                Created_By = createdBy,
                Created_At = createdAt,
                Updated_At = updatedAt,
                Class = customClass,
                Name = name,
                ImportId = null,
                Type = null,
                ReferenceCode = null,
                AlternateKey = new() { FieldId = 1211, Label = "Alternate Key" },
                Address1 = new() { FieldId = 1027, Label = "Address1" },
                Address2 = new() { FieldId = 1028, Label = "Address2" },
                Address3 = new() { FieldId = 1029, Label = "Address3" },
                City = new() { FieldId = 1030, Label = "City" },
                Region = new() { FieldId = 1031, Label = "Region" },
                PostalCode = new() { FieldId = 1032, Label = "PostalCode" },
                Country = new() { FieldId = 1033, Label = "Country Code" },
                County = new() { FieldId = 1395, Label = "County" }
            }
        };

        // PotentialNewClient defines its own name, birth date and identity field ids, separate
        // from Contact's. A contact and a potential new client with the same details map to
        // different fields.
        PotentialNewClient = new()
        {
            Id = 1010,
            Name = "Potential New Client",
            Fields = new()
            {
                ActiveStatus = activeStatus,
                Owned_By = ownedBy,
                Created_By = createdBy,
                Created_At = createdAt,
                Updated_At = updatedAt,
                Class = customClass,
                Name = name,
                ImportId = null,
                Type = null,
                ReferenceCode = null,
                Contact = new() { FieldId = 1000397, Label = "Contact" },
                Prefix = new() { FieldId = 1000671, Label = "Name Prefix" },
                Name_First = new() { FieldId = 1000391, Label = "First Name" },
                Name_Middle = new() { FieldId = 1000692, Label = "Middle Name" },
                Name_Last = new() { FieldId = 1000392, Label = "Last Name" },
                DateOfBirth = new() { FieldId = 1000632, Label = "Date of Birth" },
                SocialSecurityNumber = new() { FieldId = 1000631, Label = "Social Security Number" },
                PracticeArea = new() { FieldId = 1000380, Label = "Practice Area" },
                Matter = new() { FieldId = 1000396, Label = "Matter" },
                Status = new() { FieldId = 1000379, Label = "Status" },
                Description = new() { FieldId = 1000381, Label = "Description" }
            }
        };

        // DefaultRate, CellPhone, WorkEmail and WorkPhone carry FieldId 0. Any caller that writes
        // fields by id will see these four share one id.
        User = new()
        {
            Id = 1,
            Name = "User",
            Fields = new()
            {
                ActiveStatus = activeStatus,
                Owned_By = ownedBy,
                Created_By = createdBy,
                Created_At = createdAt,
                Updated_At = updatedAt,
                Class = customClass,
                Name = name,
                ImportId = null,
                Type = null,
                ReferenceCode = new() { FieldId = 1436, Label = "User ID" },
                DefaultRate = new() { FieldId = 0, Label = "Default Rate" },
                CellPhone = new() { FieldId = 0, Label = "Cell Phone" },
                Name_Full = new() { FieldId = 1437, Label = "Full Name" },
                Name_First = new() { FieldId = 1014, Label = "First Name" },
                Name_Middle = new() { FieldId = 1017, Label = "Middle Name" },
                Name_Last = new() { FieldId = 1015, Label = "Last Name" },
                WorkEmail = new() { FieldId = 0, Label = "Work Email" },
                WorkPhone = new() { FieldId = 0, Label = "Work Phone" }
            }
        };

        // UserContact shares User's ReferenceCode field (1436, "User ID"). It defines only the
        // common fields plus this one.
        UserContact = new()
        {
            Id = 4,
            Name = "User Contact",
            Fields = new()
            {
                ActiveStatus = activeStatus,
                Owned_By = ownedBy,
                Created_By = createdBy,
                Created_At = createdAt,
                Updated_At = updatedAt,
                Class = customClass,
                Name = name,
                ImportId = null,
                Type = null,
                ReferenceCode = new() { FieldId = 1436, Label = "User ID" }
            }
        };
    }
}
