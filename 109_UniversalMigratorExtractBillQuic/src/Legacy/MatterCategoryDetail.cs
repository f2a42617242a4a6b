/*
 * Reads matter-category rows from a legacy database as immutable records. ListAsync hands its
 * query text, the connection details and the private Parser to LegacyParser.ListAsync, which uses
 * Parser to build each record.
 */
using UniversalMigrator.Storage;
using LP = System.Threading.CancellationToken;

namespace UniversalMigrator.Extract.BillQuick.Legacy;

using Strings = a.bj;

internal record MatterCategoryDetail : GroupDetailBase
{
    public required bool IsInactive { get; init; }

    /// <summary>
    /// Id, MemberId and GroupId are read as strings with the second argument true, while IsInactive
    /// and Updated_At use their own context helpers instead of plain string parsing.
    /// </summary>
    private static MatterCategoryDetail Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(Strings.axv(), true),
        MemberId = Context.TryParseString(Strings.amc(), true),
        GroupId = Context.TryParseString(Strings.axr(), true),
        IsInactive = Context.IsInactive(Strings.aon()),
        Updated_At = Context.Updated_At(Strings.ais()),
    };

    public static IAsyncEnumerable<MatterCategoryDetail> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, LP Token = default)
    {
        string Query = Strings.axw();
        return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<MatterCategoryDetail>(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
