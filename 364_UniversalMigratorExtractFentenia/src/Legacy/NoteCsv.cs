using CsvHelper;

namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

/// <summary>
/// Columns are matched by header name and share their names with DocumentCsv.
/// </summary>
[CsvRecord]
internal partial record NoteCsv : DisplayRecord
{
    /// <summary>
    ///     Gets the value for the Note path.
    /// </summary>
    [CsvColumn("Path")]
    public string? Path { get; init; }

    /// <summary>
    ///     Gets the value for the Note name.
    /// </summary>
    [CsvColumn("Name")]
    public string? Name { get; init; }

    /// <summary>
    ///     Gets the value for the Note matter ID.
    /// </summary>
    [CsvColumn("Matter ID")]
    public string? MatterId { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The debugger display shows only Path, and Name and MatterId are left out.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Path);
    }
}
