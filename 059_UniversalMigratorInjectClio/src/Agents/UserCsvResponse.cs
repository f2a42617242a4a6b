using CsvHelper;

namespace UniversalMigrator.Inject.Clio.Agents;

/// <summary>
/// Response rows carry every user column plus the error column.
/// </summary>
[CsvRecord()]
internal partial record UserCsvResponse : UserCsv
{
    /// <summary>
    /// If the object failed to import, this column will have a message explaining why.
    /// </summary>
    [CsvColumn("import-error-messages")]
    public string? Error { get; init; }
}
