/*
 * Reads matter rows from a dynamic CSV into MatterCsv records. MatterCsvConfiguration holds one
 * header reference per field, defaulting to the names in MatterCsvColumns. GetParser wraps each
 * reference in a column processor, and the resulting parser's Parse applies all four processors to
 * a single row. Three fields come out as strings, while status is read through an active-flag
 * processor that yields a PacketStatus.
 */
using CsvHelper;
using UniversalMigrator.Extract.Csv;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Worldox.Agents;

public record MatterCsvColumnParser : DisplayRecord, IDynamicCsvParser<MatterCsv>
{
    public IColumnProcessor<string> Contact_Id { get; init; } = ColumnProcessors.Empty;

    public IColumnProcessor<string> Matter_Id { get; init; } = ColumnProcessors.Empty;

    public IColumnProcessor<string> Matter_Description { get; init; } = ColumnProcessors.Empty;

    public IColumnProcessor<PacketStatus> Matter_Status { get; init; } = ColumnProcessors.Active;

    /// <summary>
    /// Holds no per-row state, so one parser can be reused across every row of the file.
    /// </summary>
    public MatterCsv Parse(DynamicCsv Input)
    {
        return new MatterCsv
        {
            Contact_Id = Contact_Id.GetValue(Input),
            Matter_Id = Matter_Id.GetValue(Input),
            Matter_Description = Matter_Description.GetValue(Input),
            Matter_Status = Matter_Status.GetValue(Input)
        };
    }
}

public record MatterCsvConfiguration : DisplayRecord
{
    public HeaderReference ContactIdColumn { get; init; } = HeaderReferences.FromColumn(MatterCsvColumns.ContactId);

    public HeaderReference MatterIdColumn { get; init; } = HeaderReferences.FromColumn(MatterCsvColumns.MatterId);

    public HeaderReference MatterDescriptionColumn { get; init; } = HeaderReferences.FromColumn(MatterCsvColumns.MatterDescription);

    public HeaderReference MatterStatusColumn { get; init; } = HeaderReferences.FromColumn(MatterCsvColumns.MatterStatus);

    /// <summary>
    /// Status uses CustomColumnProcessors.FromActive rather than a string processor, so the
    /// column's value is turned into a PacketStatus.
    /// </summary>
    public MatterCsvColumnParser GetParser()
    {
        return new MatterCsvColumnParser
        {
            Contact_Id = ColumnProcessors.FromStringColumn(ContactIdColumn),
            Matter_Id = ColumnProcessors.FromStringColumn(MatterIdColumn),
            Matter_Description = ColumnProcessors.FromStringColumn(MatterDescriptionColumn),
            Matter_Status = CustomColumnProcessors.FromActive(MatterStatusColumn)
        };
    }
}
