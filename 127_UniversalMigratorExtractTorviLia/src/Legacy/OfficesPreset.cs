/*
 * Reads rows of a schema's Scheduling_Preset table into OfficesPreset records keyed by a string
 * Id. It uses the same LegacyParser.ListAsync path, with Parser mapping the Id, Active and Subject
 * columns.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

internal record OfficesPreset : LegacyRecord<String>
{
    public required Boolean IsArchived { get; init; }

    public required String Subject { get; init; }

    public override System.DisplayBuilder GetDebuggerDisplayBuilder(
        System.DisplayBuilder Builder
    ) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    private static OfficesPreset Parser(System.Data.DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString("Id", false)!,

        IsArchived = Context.ParseIsDeleted("Active"),
        Subject = Context.TryParseString("Subject")!,
    };

    public static System.Collections.Generic.IAsyncEnumerable<OfficesPreset> ListAsync(
        String ConnectionString,
        UniversalMigrator.Storage.DatabaseConnectionType ConnectionType,
        String Schema,
        System.Threading.CancellationToken Token = default
    )
    {
        // The table name uses the same bracket quoting, with each "]" in the schema doubled.
        System.String TableName = "[" + Schema?.Replace("]", "]]") + "].[Scheduling_Preset]";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, TableName, Token);
    }
}
