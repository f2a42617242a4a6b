/*
 * Defines which CSV headers feed each field and turns them into a parser. The constructor gives
 * each column a default from the aliases in DocumentCategory2CsvColumns, and the init properties
 * let a configuration replace any of these columns before GetParser is called.
 */
using CsvHelper;
using UniversalMigrator.Extract.Csv;

namespace UniversalMigrator.Extract.Worldox.Agents;

public record DocumentCategory2CsvConfiguration
    :DisplayRecord
{
    public DocumentCategory2CsvConfiguration()
    {
        Id1Column = HeaderReferences.FromColumn(DocumentCategory2CsvColumns.Id1);
        Id2Column = HeaderReferences.FromColumn(DocumentCategory2CsvColumns.Id2);
        Status2Column = HeaderReferences.FromColumn(DocumentCategory2CsvColumns.Status2);
        Description2Column = HeaderReferences.FromColumn(DocumentCategory2CsvColumns.Description2);
    }

    public HeaderReference Id1Column { get; init; }
    public HeaderReference Id2Column { get; init; }
    public HeaderReference Status2Column { get; init; }
    public HeaderReference Description2Column { get; init; }

    /// <summary>
    /// Each call returns a new parser: the code and description columns are read with plain string
    /// processors, while the status column goes through the custom active processor so that it
    /// yields a PacketStatus.
    /// </summary>
    public DocumentCategory2CsvParser GetParser() => new()
    {
        DocumentCategory1_Id = ColumnProcessors.FromStringColumn(Id1Column),
        DocumentCategory2_Id = ColumnProcessors.FromStringColumn(Id2Column),
        DocumentCategory2_Status = CustomColumnProcessors.FromActive(Status2Column),
        DocumentCategory2_Subject = ColumnProcessors.FromStringColumn(Description2Column),
    };
}
