/*
 * Carries one CSV file's header and source path as a display record. The debugger display shows
 * only the header.
 */
namespace UniversalMigrator.Extract.Csv.Agents;

public record ColumnHeaderAgentResults : DisplayRecord
{
    private const string NA = "N/A";

    /// <summary>
    /// These defaults apply when an initializer leaves a property unset.
    /// </summary>
    public ColumnHeaderAgentResults()
    {
        Header = DynamicCsvs.None;
        Source = NA;
    }

    public DynamicCsv Header
    {
        get;
        init;
    }

    public string Source
    {
        get;
        init;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).
        Add(Header);
}
