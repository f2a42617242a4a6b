namespace UniversalMigrator.Extract.ClinicCases.Legacy;

using UniversalMigrator.Attributes;

/// <summary>
/// One source row per disposition option; each row becomes one matter custom field preset.
/// </summary>
[SourceRowOrder(52)]
internal record CustomFieldOptions_Disposition : LegacyRow, ILegacyTable<CustomFieldOptions_Disposition>
{
    [OriginalName("id")]
    public required long Id { get; init; }

    [OriginalName("subject")]
    public string? Subject { get; init; }
}
