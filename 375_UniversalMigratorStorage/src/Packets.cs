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
        // Names that callers at another version use for the locations above.
        Business = Work,
        Personal = Home,
        Mailing = Other,
    }
    public enum CalendarEntryParticipatingPacketStage : int
    {
        Unknown,
        Accepted,
        Declined,
        Tentative,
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
    }
    public enum ContactPacketKind : int
    {
        Unknown,
        Person,
        Company,
        // The name that callers at another version use for a company.
        Organization = Company,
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
        // Names that callers at another version use for the statuses above.
        Normal = Active,
        Inactive = Archived,
        Closed = Archived,
        Default = Active,
        Pending = Prospective,
        Suspended = Archived,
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
        // The name that callers at another version use for a phone.
        Voice = Phone,
    }
    public enum TaskEntryPacketPriority : int
    {
        Unknown,
        Low,
        Normal,
        High,
    }
    public enum TaskEntryPacketStage : int
    {
        Unknown,
        Incomplete,
        Complete,
        // The name that callers at another version use for a finished task.
        Completed = Complete,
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
