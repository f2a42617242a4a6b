/*
 * Reads terms rows from a legacy database. ListAsync passes a query text and the private Parser to
 * LegacyParser.ListAsync. Each Terms record holds an id, a subject, a grace-day count and an
 * update time.
 */
using UniversalMigrator.Storage;
using LP = System.Threading.CancellationToken;

namespace UniversalMigrator.Extract.BillQuick.Legacy;

using Strings = a.bj;

internal record Terms : LegacyBase
{
    public required string Subject { get; init; }

    public required long GraceDays { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    /// <summary>
    /// GraceDays is the only numeric field and is read with TryParseLong, which takes no second
    /// argument, unlike the string reads.
    /// </summary>
    private static Terms Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(Strings.aip(), true),
        Subject = Context.TryParseString(Strings.ask(), true),
        GraceDays = Context.TryParseLong(Strings.asl()),
        Updated_At = Context.Updated_At(Strings.ais()),
    };

    public static IAsyncEnumerable<Terms> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, LP Token = default)
    {
        string Query = Strings.asm();
        return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<Terms>(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
