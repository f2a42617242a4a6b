namespace UniversalMigrator.Extract.TorviLia.Legacy;

/// <summary>
/// Numbers are fixed to stored values, so adding a kind means appending a new number rather than
/// reordering.
/// </summary>
enum CustomFieldPresetKind
{
    Unknown = 0,
    User = 1,
    NotSpecified = 2,
    StandardOptionDefinition = 3,
    CustomOptionDefinition = 4,
    // The attorney roles that the client agent keys its attorney links by (numbered after the last
    // value above).
    OriginatingAttorney = 5,
    ResponsibleAttorney = 6,
    BillingAttorney = 7,
    ReportingAttorney = 8,
    OtherAttorney = 9,
}
