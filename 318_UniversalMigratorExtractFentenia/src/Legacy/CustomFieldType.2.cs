namespace UniversalMigrator.Extract.Fentenia.Legacy;

/// <summary>
/// Values run from zero in declared order. Label, Line and Box are kept as members, so keep their
/// positions to preserve later numbering.
/// </summary>
enum CustomFieldType
{
    Unknown,
    Text,
    Memo,
    Picklist,
    Checkbox,
    Numeric,
    Currency,
    Percent,
    Date,
    Time,
    Lookup,
    PathOrUrl,
    Email,
    SocialSecurityNumber,
    SocialInsuranceNumber,
    Graphic,
    File,
    People,
    Staff,
    Appointment,
    Task,
    Label,
    Line,
    Box
}
