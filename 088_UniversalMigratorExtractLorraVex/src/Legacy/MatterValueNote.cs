/*
 * Reads legacy matter value note rows through LegacyParser.ListAsync and the private Parser, like
 * the other legacy tables. Unlike those records, it derives from LegacyRecord<long>, not
 * AuditRecord. Its creation and update times and staff ids are therefore plain columns read by
 * Parser.
 */
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LorraVex.Legacy;
internal partial record MatterValueNote : LegacyRecord<long>
{
    public required string Staff_Id { get; init; }
    public required long MatterValue_Id { get; init; }
    public required string Topic { get; init; }
    public required string Description { get; init; }
    /// <summary>
    /// The note's date comes from separate date and time columns combined by TryParseDateTime.
    /// </summary>
    public required DateTime? Date_Local { get; init; }
    public required DateTime? Created_At_Local { get; init; }
    public required DateTime? Updated_At_Local { get; init; }
    public required string Created_By_Staff_Id { get; init; }
    public required string Updated_By_Staff_Id { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Topic)
        .Data.Add(Description);
    /// <summary>
    /// Id is parsed as a long from its column rather than through Context.Id. The audit-style
    /// fields are read from this table's own columns, not from the shared context helpers.
    /// </summary>
    static MatterValueNote Parser(
        DataReaderParserContext Context
        ) => new()
        {
            Id = Context.TryParseLong(TableDefinition.Column_Id),
            Staff_Id = Context.TryParseString(TableDefinition.Column_StaffId, DiscardEmpty: true),
            MatterValue_Id = Context.TryParseLong(TableDefinition.Column_MatterValueId),
            Topic = Context.TryParseString(TableDefinition.Column_Topic, DiscardEmpty: true),
            Description = Context.TryParseString(TableDefinition.Column_Description, DiscardEmpty: true),
            Date_Local = Context.TryParseDateTime(TableDefinition.Column_Date, TableDefinition.Column_Time),
            Created_At_Local = Context.TryParseDateTime(TableDefinition.Column_Created_At_Local)
                .OldIsNull(default),
            Updated_At_Local = Context.TryParseDateTime(TableDefinition.Column_Updated_At_Local)
                .OldIsNull(default),
            Created_By_Staff_Id = Context.TryParseString(TableDefinition.Column_CreatedByStaffId, DiscardEmpty: true),
            Updated_By_Staff_Id = Context.TryParseString(TableDefinition.Column_UpdatedByStaffId, DiscardEmpty: true)
        };
    /// <summary>
    /// Connection details and the cancellation token go straight to LegacyParser, with the table's
    /// query used unchanged.
    /// </summary>
    public static IAsyncEnumerable<MatterValueNote> ListAsync(
       string ConnectionString,
       DatabaseConnectionType ConnectionType,
       CancellationToken Token = default
        )
    {
        string ActualCommand = TableDefinition.Query;

        return LegacyParser.ListAsync(
            ConnectionString,
            ConnectionType,
            Parser,
            ActualCommand,
            Token);
    }
}
