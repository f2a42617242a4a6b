/*
 * Declares the code sets that legacy records use, as enums, plus one interface that hands out a
 * link. None of it runs any logic. Every enum puts Unknown first, so a field that was never set,
 * or default(T), reads as Unknown, which is 0.
 */
using System.IO.Compression;
using System.Text.Json;
using UniversalMigrator;

namespace UniversalMigrator.Extract.BelriNix.Legacy;

internal enum ActivityRateType
{
    Unknown,
    Hourly,
    FlatFee,
}

internal enum ActivityType
{
    Unknown,
    Time,
    Expense,
}

internal enum CalendarEntryStatus
{
    Unknown,
    Archived,
    Deleted,
    Open,
}

internal enum CalendarEntryType
{
    Unknown,
    A,
    D,
    H,
    M,
    T,
}

internal enum DocumentSiteMode
{
    Unknown,
    Unknown1,
    Unknown2,
    Unknown3,
}

internal enum EmailMDirection
{
    Unknown,
    Outbound,
    Inbound,
}

/// <summary>
/// Implementers supply a PolymorphicReference through one parameterless call.
/// </summary>
internal interface IGetLink
{
    PolymorphicReference GetLink();
}

internal enum MailLogMDirection
{
    Unknown,
    Sent,
    Received,
}

internal enum MatterStatus
{
    Unknown,
    Open,
    Closed,
}

/// <summary>
/// Members carry explicit numbers with gaps, so casting an unlisted number such as 201 yields a
/// value with no name rather than Unknown; only 0 maps to Unknown.
/// </summary>
internal enum ObjectType
{
    Unknown,
    Contact = 200,
    Matter = 300,
    CustomDataD = 326,
    MatterCaption1 = 333,
    MatterCaption2 = 343,
    MatterCaption3 = 344,
    MatterFacts = 345,
    User = 400,
    EmailM = 501,
    CalU = 502,
    PhoneLog = 504,
    ToDos = 505,
    MailLogM = 507,
    Activity = 508,
    Document = 509,
    Routing = 510,
    Blob = 904,
    InvoiceM = 908,
}

internal enum PhoneLogDirection
{
    Unknown,
    Inbound,
    Outbound,
}

internal enum TaskEntryPriority
{
    Unknown,
    High,
    Normal,
    Low,
}

internal enum TaskEntryStatus
{
    Unknown,
    Archived,
    Deleted,
    Open,
}

internal enum XLinkType
{
    Unknown,
    Entity_Things,
}
