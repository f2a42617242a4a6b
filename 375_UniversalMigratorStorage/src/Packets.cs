using System;
using System.Collections.Generic;
using System.Data;

namespace UniversalMigrator.Storage
{
    /// <summary>
    /// Members take implicit values counting up from zero, so inserting one anywhere but the end
    /// renumbers every member after it. The first member, here Unknown, is also what an unset field
    /// holds.
    /// </summary>
    public enum AddressPacketLocation : int
    {
        Unknown,
        Home,
        Work,
        Mobile,
        Billing,
        Other,
        // Locations that callers name and the list above lacks: the contact itself, its owner and
        // an assignment.
        Contact,
        Owner,
        Assignment,
        // Locations that callers name and the list above lacks: a shipping and a physical address,
        // a security address and a junk mail address.
        Shipping,
        Physical,
        Security,
        Junk,
        // A location that callers name and the list above lacks: a private one.
        Private,
        // A location that callers name and the list above lacks: the full address of a contact.
        Full,
        // A location that callers name and the list above lacks: the primary address of a contact.
        Primary,
        // Locations that callers name and the list above lacks: a mailing address abroad, a
        // domestic one and an address in someone's care.
        ForeignMailing,
        Domestic,
        CareOf,
        // Locations that callers name and the list above lacks: away from the premises and on them.
        Offsite,
        Onsite,
        // Names that callers at another version use for the locations above.
        Business = Work,
        Personal = Home,
        Mailing = Other,
        Office = Work,
        Archive = Other,
        Residence = Home,
        Unspecified = Unknown,
        Cell = Mobile,
        // The name that callers at another version use for a location not given.
        None = Unknown,
        // The name that callers at another version use for a home address.
        Residential = Home,
        Postal = Other,
        Work_Business = Work,
        Home_Personal = Home,
        Mobile_Cell = Mobile,
        // Locations that callers name and the list above lacks: a business office, its direct line,
        // a telephone address and an entity's home (numbered after the last value above).
        OfficeBusiness = 21,
        OfficeBusinessDirect,
        TelephoneAddress,
        EntityHome,
        // The name that callers at another version use for a contact's default address, read as a
        // work address as AddressPacketLocations reads "default".
        Default = Work,
        // The names that callers at another version use for a work and a home address.
        WorkAddress = Work,
        HomeAddress = Home,
        // The name that callers at another version use for an address that travels with its owner.
        Nomadic = Mobile,
        // The name that callers at another version use for a company's (work) address.
        Company = Work,
        // The name that callers at another version use for a local, in-country address.
        Local = Domestic,
        // A location that callers name and the list above lacks: a company's registered address
        // (numbered after the last value above).
        Registered = EntityHome + 1,
        // A location that callers name and the list above lacks: a web site (numbered after the last
        // value above).
        Website = Registered + 1,
        // The name that callers at another version use for a kind outside the list.
        // The name that callers at another version use for a mailing address.
        MailTo = Mailing,
        Custom = Other,
        // The name that callers at another version use for a location not given.
        Unkown = Unknown,
        // The one-letter name that callers use for a location not given.
        U = Unknown,
        // Names that callers at another version use for a location not assigned and one away from
        // the premises.
        Unassigned = Unknown,
        Remote = Offsite,
        // The name that callers at another version use for the primary address of a contact.
        Main = Primary,
        // A location that callers name and the list above lacks: an email address (numbered after the
        // last value above).
        Email = Website + 1,
        // The name that the CasePeer database extract (316) uses for a work location.
        AtWork = Work,
        // The name that the TorviLia extract (127) uses for a client's office.
        OfficeAddress = Work,
    }
    public enum CalendarEntryParticipatingPacketStage : int
    {
        Unknown,
        Accepted,
        Declined,
        Tentative,
        // The names that callers at another version use for a required and an optional attendee.
        Approved = Accepted,
        Waiting = Tentative,
    }
    public enum CommunicationParticipatingPacketRole : int
    {
        Unknown,
        From,
        OnBehalfOf,
        To,
        CC,
        BCC,
        Other,
        // A role that callers name and the list above lacks: a party the communication refers to.
        Referer,
        // Names that callers at another version use for the roles above.
        Sender = From,
        Recipient = To,
        // The name that callers at another version use for a recipient.
        Receiver = To,
        Copied = CC,
        BlindCopied = BCC,
        // The names that callers at another version use for a copied and a blind-copied recipient.
        CarbonCopy = CC,
        BlindCarbonCopy = BCC,
        Author = From,
        Cc = CC,
        // The name that callers at another version use for the party a communication is by.
        By = From,
        Bcc = BCC,
        // Names that callers use for the author and the addressee of a communication, and for the
        // one who edited it or follows it (taken as copied).
        _From = From,
        _To = To,
        Source = From,
        Target = To,
        Creator = From,
        Editor = CC,
        Follower = CC,
        // Names that callers at another version use for the addressee, the author, a copied and a
        // blind-copied recipient.
        AuthorTo = To,
        AuthorFrom = From,
        AuthorCarbonCopy = CC,
        AuthorBlindCarbonCopy = BCC,
        // The names that callers at another version use for the sender and the recipients of a
        // correspondence.
        CorrespondenceSender = From,
        CorrespondenceTo = To,
        CorrespondenceCc = CC,
        CorrespondenceBcc = BCC,
        // Roles that callers name and the list above lacks: the attorney and the client on a call
        // (numbered after the last value above).
        PrimaryAttorney = Referer + 1,
        Client,
        // The name that callers at another version use for a party named only as the source of
        // the contact details (a phone number) of a communication.
        ContactInfoSource = Other,
        // The name that the PartnerForWindows extract (404) uses for an e-mail party whose kind
        // (from, to, copied, blind-copied) the source does not give.
        Null = Unknown,
    }
    public enum ContactPacketKind : int
    {
        Unknown,
        Person,
        Company,
        // Kinds that callers name and the list above lacks: a group of contacts and the firm itself.
        Group,
        Firm,
        // A kind that callers name and the list above lacks: a client of the firm.
        Client,
        // A kind that callers name and the list above lacks: a contact whose kind the source leaves
        // to its own custom data.
        Custom,
        // Kinds that callers name and the list above lacks: a contact whose kind is settled later
        // from its name, and one whose kind its own contact row gives.
        RESOLVED,
        ACTUAL,
        // A kind that callers name and the list above lacks: a party known by its own record, such
        // as a court.
        IdentifiedParty,
        // The names that callers at another version use for a company and for a person.
        Organization = Company,
        Individual = Person,
        Business = Company,
        CompanyOrOrganization = Company,
        Organisation = Company,
        Unspecified = Unknown,
        Contact_Person = Person,
        Contact_Company = Company,
        // The name that callers at another version use for a person who is an adverse party.
        AdverseParty = Person,
        // The name that callers at another version use for a company or other body.
        Entity = Company,
        // The name that callers at another version use for a vendor, a company that the firm pays.
        Vendor = Company,
        // The names that callers at another version give a person and a company in capitals.
        PERSON = Person,
        COMPANY = Company,
        // The name that callers at another version use for a company.
        Corporation = Company,
        // The names that callers at another version use for a natural person and a legal person.
        Natural = Person,
        Legal = Company,
        // The name that callers at another version use for a company contact.
        LegalEntity = Company,
    }
    /// <summary>
    /// Default is zero, so a category nobody set is treated as Default rather than Address.
    /// </summary>
    public enum CustomFieldCategoryPacketKind : int
    {
        Default,
        Address,
    }
    public enum CustomFieldCategoryPacketVisibility : int
    {
        Default,
        Visible,
        Hidden,
    }
    public enum CustomFieldDefinitionPacketCardinality : int
    {
        Default,
        OneValue,
        ManyValues,
        // The names that callers at another version use for the cardinalities above.
        One_to_One = OneValue,
        One_to_Many = ManyValues,
    }
    public enum CustomFieldDefinitionPacketSecurity : int
    {
        Default,
        EncryptionPreferred,
    }
    public enum CustomFieldDefinitionPacketVisibility : int
    {
        Default,
        Visible,
        Hidden,
        // The names that callers at another version use for a field everyone sees and a private one.
        GLOBAL = Visible,
        PRIVATE = Hidden,
        VisibleFinished = Visible,
    }
    /// <summary>
    /// Unknown is zero, so a connection whose type was never assigned reads as Unknown rather than
    /// as a real source.
    /// </summary>
    public enum DatabaseConnectionType : int
    {
        Unknown,
        Adt,
        Csv,
        Dbf,
        Firebird,
        InterSystemsCache,
        Jet,
        MySql,
        Npgsql,
        ODBC,
        Oracle,
        Pervasive,
        SqlServer,
        Sqlite,
        Tps,
    }
    public enum ExpenseActivityPacketKind : int
    {
        Unknown,
        Default,
        HardCost,
        SoftCost,
        // Kinds that callers name and the list above lacks: a user's markup, a miscellaneous fee and
        // a billed expense line.
        UserMarkup,
        MiscellaneousFee,
        Billed,
        // The name that callers at another version use for a plain expense.
        ExpenseActivity = Default,
        // The name that callers at another version use for a fee charged as an expense.
        Fee = MiscellaneousFee,
        // Kinds that callers name and the list above lacks: a medical and a miscellaneous expense
        // (numbered after the last value above).
        Medical = 7,
        Misc,
        // The names that callers at another version use for a hard and a soft cost.
        Disbursement = HardCost,
        Expense = SoftCost,
        // The names that callers at another version use for a hard and a soft cost.
        Cost_Hard = HardCost,
        Cost_Soft = SoftCost,
        CostHard = HardCost,
        CostSoft = SoftCost,
        // A kind that callers name and the list above lacks: any other cost (numbered after the
        // last value above).
        CostOut = Misc + 1,
        // The name that callers at another version use for a kind not given.
        Undeclared = Unknown,
        // A kind that callers name and the list above lacks: a cost billed on a statement
        // (numbered after the last value above).
        Statement = CostOut + 1,
    }
    public interface IDate
    {
        DateTimeOffset? Date { get; set; }
    }
    public interface IDateRange
    {
        DateRangeMember Date { get; set; }
    }
    public interface IDescription
    {
        string Description { get; set; }
    }
    public interface IDisplayOrder
    {
        long? DisplayOrder { get; set; }
    }
    public interface IFileName
    {
        string FileName { get; set; }
        string FileNameExtension { get; set; }
    }
    /// <summary>
    /// Original and Final can only be read through this interface; only Row, Comment, Action,
    /// Result and Log can be assigned.
    /// </summary>
    public interface IFrame
        : IHasId<string>
    {
        long Row { get; set; }
        string Comment { get; set; }
        FrameAction Action { get; set; }
        FrameResult Result { get; set; }
        FrameHistory Log { get; set; }
        Packet Final { get; }
        Packet Original { get; }
    }
    public interface IHasContactId
    {
        ContactPacketId Contact { get; set; }
    }
    public interface IHasCustomFieldDefinitionId
    {
        CustomFieldDefinitionPacketId CustomFieldDefinition { get; set; }
    }
    public interface IHasDocumentFileId
    {
        DocumentFilePacketId DocumentFile { get; set; }
    }
    public interface IKind<TType>
    {
        TType Kind { get; set; }
    }
    public interface ILocation
    {
        string Location { get; set; }
    }
    /// <summary>
    /// The constraints tie the parent id type to the packet's own type, so a category's parent is a
    /// category of the same kind.
    /// </summary>
    public interface IParentCategoryPacket<TSelf, TSelfId>
        where TSelf : Packet, new()
        where TSelfId : FrameIdReference<TSelf>, new()
    {
        TSelfId ParentCategory { get; set; }
    }
    public interface IParent_Type
    {
        string Parent_Type { get; set; }
    }
    public interface IPercentage
    {
        decimal? Percentage { get; set; }
    }
    public interface IPolymorphicPacket
    {
        PolymorphicId Parent { get; set; }
    }
    public interface IReferenceCode
    {
        string ReferenceCode { get; set; }
    }
    public interface ISubject
    {
        string Subject { get; set; }
    }
    public enum MatterPacketStage : int
    {
        Unknown,
        Deleted,
        Pending,
        Open,
        Closed,
    }
    /// <summary>
    /// Active is zero, so a packet whose status is never set counts as Active.
    /// </summary>
    public enum PacketStatus
        : int
    {
        Active,
        Prospective,
        Archived,
        Deleted,
        Purged,
        // Statuses that callers name and the list above lacks: an unfinished draft, a hidden record,
        // a voided one, an approved one, one whose source is missing and one left without a parent.
        Draft,
        Hidden,
        Void,
        Approved,
        Missing,
        Orphaned,
        // Statuses that callers name and the list above lacks: a record that was skipped, one that is
        // out of use and one not yet processed.
        Skipped,
        Obsolete,
        Unprocessed,
        // Statuses that callers name and the list above lacks: out of service, deactivated and deprecated.
        Out_Of_Service,
        Deactivated,
        Deprecated,
        // Statuses that callers name and the list above lacks: reference data, a template, a
        // record voided so it may be purged, one whose status later steps settle, a provisional
        // one and a cleared ledger entry.
        Reference,
        Template,
        PurgeableVoid,
        Undetermined,
        Provisional,
        Cleared,
        // A status that callers name and the list above lacks: a record kept but not migrated.
        NotMigrated,
        // A status that callers name and the list above lacks: a record whose content could not be
        // had.
        Failed,
        // A status that callers name and the list above lacks: a finalized record (an invoice that
        // is not to be sent again).
        Finalized,
        // A status that callers name and the list above lacks: a record kept apart from the live
        // ones, such as the intake a matter came from.
        Restricted,
        // A status that callers name and the list above lacks: a formula custom field whose formula
        // is not carried over.
        FormulaNotRecognized,
        // A status that callers name and the list above lacks: an activity written off.
        WrittenOff,
        // A status that callers name and the list above lacks: a matter that is done with.
        Completed,
        // The names that callers at another version use for the statuses above.
        ACTIVE = Active,
        DELETED = Deleted,
        // The name that callers at another version use for a record that is done with and in use.
        Finished = Active,
        // The name that callers at another version use for a deleted record.
        NotAvailable = Deleted,
        // Names that callers at another version use for the statuses above.
        Insert = Active,
        Delete = Deleted,
        Original = Active,
        None = Active,
        Current = Active,
        Normal = Active,
        Inactive = Archived,
        Closed = Archived,
        Default = Active,
        Pending = Prospective,
        Suspended = Archived,
        Disabled = Archived,
        Removed = Deleted,
        Alive = Active,
        Edited = Active,
        Unknown = Default,
        Valid = Active,
        Managed = Active,
        Discard = Deleted,
        // Names that callers at another version use for a record in use and one out of use.
        Implemented = Active,
        Unimplemented = Archived,
        // Names that callers at another version use for a live, an open and a ready record, and for
        // one left out as inactive.
        Live = Active,
        // The name that callers at another version use for a record kept only to mark it gone.
        Tombstone = Deleted,
        // The name that callers at another version use for a record whose source was destroyed.
        WasDestroyed = Deleted,
        Destroyed = Deleted,
        // The name that callers at another version use for a provisional record.
        Temporary = Provisional,
        Open = Active,
        Ready = Active,
        Omitted = Archived,
        // The name that callers at another version use for a record left out.
        Omit = Omitted,
        // Names that callers at another version use for a record to leave aside and a cancelled one.
        Ignore = Archived,
        // The name that callers at another version use for a record to leave aside.
        Ignored = Ignore,
        Cancelled = Void,
        // Names that callers at another version use for a hidden and a shown record, a new or
        // available one, one queued to run and one locked out.
        Invisible = Hidden,
        Visible = Active,
        Created = Active,
        New = Active,
        Locked = Archived,
        Queued = Active,
        Available = Active,
        // Names that callers at another version use for a record out of use and a user who left.
        Unavailable = Inactive,
        Terminated = Inactive,
        // Names that callers at another version use for a sound, an archived, a voided, an
        // invoiced, an updated, a previewed and a not processed record, and for one left out of the
        // migration.
        Good = Active,
        Archive = Archived,
        Voided = Void,
        Invoiced = Active,
        Excluded = NotMigrated,
        Updated = Active,
        Preview = Prospective,
        NotProcessed = Unprocessed,
        // Names that callers at another version use for a sound record and an unbilled entry.
        OK = Active,
        Unbilled = Active,
        // The name that callers at another version use for an old, closed record.
        Old = Archived,
        // Names that callers at another version use for a record in use, one ready to migrate and
        // one not yet read.
        Enabled = Active,
        ReadyForMigration = Active,
        Unread = Unprocessed,
        // The name that callers at another version use for a record that goes on to the destination.
        Destination = Active,
        Ok = Active,
        Extant = Active,
        // The name that callers at another version use for a real, live record.
        Real = Active,
        // The name that callers at another version use for a record that is there, not deleted.
        Present = Active,
        // Names that callers at another version use for a file picked to migrate and one whose
        // content cannot be had.
        Picked = Active,
        UnSupported = Failed,
        // Names that callers at another version use for a record not yet in force and one taken out
        // of use.
        Future = Prospective,
        Retired = Archived,
        // The name that callers at another version use for an obsolete record that is disabled.
        ObsoleteToDisable = Obsolete,
        // Names that callers at another version use for a record skipped and one discarded.
        Skip = Skipped,
        Discarded = Discard,
        // Names that callers at another version use for a record inferred from other data, one kept
        // but not migrated and one that is not valid.
        Inferred = Active,
        LocalOnly = NotMigrated,
        Invalid = Inactive,
        // The name that callers at another version use for a record marked to be deleted.
        MarkedForDeletion = Deleted,
        // Names that callers at another version use for a finalized record and an inactive one.
        Final = Finalized,
        InActive = Inactive,
        // The name that callers use for a record kept apart from the live ones because it is outside
        // its dates.
        Sequestered = Restricted,
        // The name that callers at another version use for an inactive record carried over as a
        // draft.
        Editing = Draft,
        // Names that callers use for a record to take over as it is, one brought in from a file, and
        // one with no status given.
        ToMigrate = Active,
        Imported = Active,
        _ = Active,
        // Names that callers at another version use for a record switched off and one switched on.
        Passive = Inactive,
        Activated = Active,
        // Names that callers use for a record still being worked on, one kept for looking records
        // up, and a value that the extractor writes as it is.
        Develop = Draft,
        Search = Reference,
        Hardcoded = Active,
        // Names that callers use for a record in use and one out of use.
        Normal_Active = Active,
        Normal_Inactive = Inactive,
        // Statuses that callers name and the list above lacks: a record kept as its source has it,
        // one whose content was taken in from its file, and one whose content carries a warning
        // (numbered after the last value above).
        Maintained = Completed + 1,
        Unloaded,
        WarningContent,
        // A status that callers name and the list above lacks: an invoice sent in and awaiting
        // approval (numbered after the last value above).
        Submitted = WarningContent + 1,
        // Names that callers use for a record that is only to be matched with one the target
        // already has (taken as reference data, as Search is) and for one already settled.
        AwaitsMatching = Reference,
        Resolved = Active,
        // Names that callers use for a definition that the extractor itself owns and one that it
        // adds beside them (both in use), and for a record still waiting for its key, which later
        // steps settle.
        Canonical = Active,
        Supplemental = Active,
        NeedsKey = Undetermined,
        // The name that callers use for a record on hold, kept aside as a suspended one is.
        Held = Suspended,
        // The names that the TorviLia extract (127) uses for a ledger account in use and one out of
        // use.
        Authorized = Approved,
        NotAuthorized = Archived,
        // The name that the ValmeRa extract (164) uses for a deleted timekeeper and a reversed
        // transaction: a record thrown away.
        Garbage = Deleted,
    }
    /// <summary>
    /// Payment kinds are plain strings, not an enum, so a kind outside this list can still be
    /// stored; the texts contain spaces and must match exactly wherever they are compared.
    /// </summary>
    public static class PaymentPacketKind
    {
        public const string Cash = "Cash";
        public const string CreditCard = "Credit Card";
        public const string Check = "Check";
        public const string WireTransfer = "Wire Transfer";
        public const string Trust = "Trust";
        public const string WriteOff = "Write Off";
        public const string Refund = "Refund";
        public const string Other = "Other";
    }
    public enum PhoneAddressPacketKind : int
    {
        Unknown,
        Phone,
        Fax,
        TTY,
        Pager,
        Other,
        // Kinds that callers name and the list above lacks: a home, a mobile and an office number.
        Home,
        Mobile,
        Office,
        // A kind that callers name and the list above lacks: the main number.
        Main,
        // A kind that callers name and the list above lacks: a second, auxiliary number.
        Auxiliary,
        // A kind that callers name and the list above lacks: a data line (ISDN, radio, telex).
        Data,
        // A kind that callers name and the list above lacks: a number in use for a while only.
        Temporary,
        // The names that callers at another version use for a phone and a fax.
        Voice = Phone,
        Normal = Phone,
        Major = Phone,
        FaxNumber = Fax,
        FaxMachine = Fax,
        Landline = Phone,
        // The name that callers at another version use for a kind not given.
        Default = Unknown,
        PhoneKindPhysical = Phone,
        FaxKindPhysical = Fax,
        // The name that callers at another version use for a mobile number.
        Cell = Mobile,
        MobileNumber = Mobile,
        // The name that callers at another version use for a number of any kind.
        AnyNumber = Phone,
        // The name that callers at another version use for a toll-free phone number.
        Tollfree = Phone,
        // The name that callers at another version use for a plain phone number.
        Standard = Phone,
        Regular = Phone,
        // The name that callers at another version use for a plain phone number.
        Plain = Phone,
        // The name that callers at another version use for a contact person's own number.
        Contact = Phone,
        // The name that callers at another version use for a text telephone.
        TextTelephone = TTY,
        // The name that callers at another version use for a kind not given.
        Unspecified = Unknown,
        // The name that callers at another version use for a private (home) number.
        Private = Home,
        // Names that callers at another version use for a phone answered in person, the main office line and the office fax.
        Human = Phone,
        Telephone = Phone,
        OfficeMain = Main,
        OfficeFax = Fax,
        Land = Phone,
        Facsimile = Fax,
        // Kinds that callers name and the list above lacks: a work number, a contact's primary
        // number and a number of any kind (numbered after the last value above).
        Work = 13,
        PrimaryContactPhone,
        Any,
        // A kind that callers name and the list above lacks: a number that takes text messages.
        Sms,
        // The name that callers at another version use for a kind outside the list.
        Custom = Other,
        // The name that callers at another version use for a kind not given.
        Unkown = Unknown,
        // The one-letter name that callers use for a home number.
        H = Home,
        // The name that callers at another version use for a pager.
        Beeper = Pager,
        // The name that callers at another version use for a number of any kind.
        Anything = AnyNumber,
        // The name that the TorviLia extract (127) uses for a client's office number.
        OfficePhone = Office,
    }
    public enum TaskEntryPacketPriority : int
    {
        Unknown,
        Low,
        Normal,
        High,
        // A priority that callers name and the list above lacks: a critical task.
        Critical,
        // The name that callers at another version use for a normal priority.
        Medium = Normal,
        // The name that callers at another version use for no priority.
        None = Unknown,
        // The name that callers at another version use for no priority.
        Undefined = Unknown,
        // The name that callers at another version use for a normal priority.
        Standard = Normal,
        // Names that callers at another version use for a high and a low priority.
        Important = High,
        Last = Low,
    }
    public enum TaskEntryPacketStage : int
    {
        Unknown,
        Incomplete,
        Complete,
        // Stages that callers name and the list above lacks: a pending and an active task.
        Pending,
        Active,
        // The names that callers at another version use for a finished and an open task.
        Completed = Complete,
        Close = Complete,
        Open = Incomplete,
        In_Progress = Active,
        NotStarted = Pending,
        Closed = Complete,
        New = Incomplete,
        Approved = Complete,
        Waiting = Incomplete,
        // The name that callers at another version use for a task under way.
        InProgress = Active,
        // The name that callers at another version use for a task still to do.
        Todo = Incomplete,
        // The name that callers at another version use for a finished task.
        Completed_or_Closed = Complete,
        Resolved = Complete,
        // A stage that callers name and the list above lacks: a task that someone has taken up
        // (numbered after the last value above).
        Claimed = 5,
        // Stages that callers name and the list above lacks: a task that is the next action and
        // one that stands for a project; and the name that callers at another version use for a
        // finished task.
        Next,
        Project,
        Done = Complete,
        // The name that callers at another version use for a task waiting its turn.
        Queue = Incomplete,
        // The name that callers at another version use for a task under way.
        Started = Active,
        // A stage that callers name and the list above lacks: a task past its due date (numbered
        // after the last value above).
        Overdue = Project + 1,
        // The name that callers at another version use for a task not yet under way.
        NotActive = Incomplete,
        // The name that callers at another version use for an open task.
        AwaitingCompletion = Incomplete,
        // A stage that callers name and the list above lacks: a task that has been sorted and dealt
        // with (numbered after the last value above).
        Triaged = Overdue + 1,
        // The name that callers at another version use for a task that is set up but not done.
        Initialized = Incomplete,
    }
}
namespace UniversalMigrator.Storage.Legacy
{
    /// <summary>
    /// Columns is passed alongside the reader so an implementation can check which columns are
    /// present before reading one.
    /// </summary>
    public interface IParseDataReader
    {
        void Parse(IDataReader DR, ICollection<string> Columns);
    }
}
