/*
 * Defines the legacy matter stage record, read the same way as the other legacy records.
 * LegacyParser.ListAsync receives the command text from a.bm together with Parser, which maps the
 * id, name and the two timestamps from the context.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Docketwise.Legacy;

internal record MatterStage : LegacyRecord<long>
{
    public required string Name { get; init; }

    public required DateTimeOffset? Created_At { get; init; }

    public required DateTimeOffset? Updated_At { get; init; }

    /// <summary>
    /// The debugger view shows the stage name after the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);

    private static MatterStage Parser(DataReaderParserContext Context) => new MatterStage
    {
        Id = Context.Id(a.bm.akj()),
        Name = Context.Name(a.bm.awr()),
        Created_At = Context.Created_At(a.bm.akn()),
        Updated_At = Context.Updated_At(a.bm.ako())
    };

    public static IAsyncEnumerable<MatterStage> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var CommandText = a.bm.azl();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, CommandText, Token);
    }
}
