/*
 * Codes for matter status, a user's role on a matter and contact kind; each enum's default value,
 * zero, is Unknown.
 */
namespace UniversalMigrator.Extract.JalmeVan.Legacy;

internal enum MatterStatus
{
    Unknown = 0,
    Open = 1,
    Closed = 2,
    Rejected = 3
}

internal enum MatterParticipatingUserRole
{
    Unknown = 0,
    Attorney = 1,
    LegalAssistant = 2,
    ManagingAttorney = 3,
    Paralegal = 4,
    Partner = 5
}

internal enum ContactKind
{
    Unknown = 0,
    Person = 1,
    Company = 2
}
