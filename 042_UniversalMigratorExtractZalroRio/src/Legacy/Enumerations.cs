/*
 * Declares eleven internal enumerations, each with explicit integer values and an Unknown member
 * at 0, so an uninitialised field or default(T) of any of them reads as Unknown rather than as a
 * real case. The explicit numbers fix each member's value, so reordering or inserting members does
 * not shift existing codes.
 */
namespace UniversalMigrator.Extract.ZalroRio.Legacy
{
    enum ActivityCategory
    {
        Unknown = 0,
        Fee = 1,
        Cost = 2,
        Scheduled = 3,
        Internal = 4,
        Outlay = 5
    }

    enum BankTransactionType
    {
        Unknown = 0,
        ThirdPartyIn = 1,
        AR_InvoicePayment = 2,
        SupplierPayment = 3
    }

    enum CalendarPriority
    {
        Unknown = 0,
        Low = 1,
        Normal = 2,
        High = 3
    }

    enum ClientType
    {
        Unknown = 0,
        Person = 1,
        Corporation = 2,
        Bank = 3
    }

    enum ContactGender
    {
        Unknown = 0,
        Male = 1,
        Female = 2,
        MP = 3,
        FP = 4
    }

    enum CustomFieldDataType
    {
        Unknown = 0,
        Money = 1,
        String = 2,
        /// <summary>
        /// Codes 3, 5, 6 and 7 get named members, so ToString on those values returns a name
        /// instead of the bare number, and Enum.IsDefined accepts them.
        /// </summary>
        Unknown_3 = 3,
        Date = 4,
        Unknown_5 = 5,
        Unknown_6 = 6,
        Unknown_7 = 7
    }

    enum CustomFieldParentType
    {
        Unknown = 0,
        Contact = 1,
        Matter = 2
    }

    enum InvoiceTypeOption
    {
        Unknown = 0,
        AP = 1,
        AR = 2
    }

    enum MatterContactRelationshipType
    {
        Unknown = 0,
        Client = 1,
        Vendor = 2
    }

    enum TaskPriority
    {
        Unknown = 0,
        Low = 1,
        Normal = 2,
        High = 3
    }

    /// <summary>
    /// Values run without gaps from 0 to 22, so any integer in that range maps to a named member;
    /// 23 or higher casts without error but has no name.
    /// </summary>
    enum UnitValue
    {
        Unknown = 0,
        CorrespondenceLumpSum = 1,
        EmailLumpSum = 2,
        Email = 3,
        Euro = 4,
        EuroCent = 5,
        FaxIncomingEmail = 6,
        FaxLumpSum = 7,
        FaxOutgoing = 8,
        FileClosingCost = 9,
        FileOpeningCost = 10,
        Kilometer = 11,
        Minute = 12,
        OfficeCostsLumpSum = 13,
        PageCopy = 14,
        PageCopyColor = 15,
        PageFax = 16,
        PageTypeWritten = 17,
        PhoneCallLumpSum = 18,
        PhoneCharge = 19,
        PhotocopyPage = 20,
        SixMinutes = 21,
        TransmittedPage = 22,
    }
}
