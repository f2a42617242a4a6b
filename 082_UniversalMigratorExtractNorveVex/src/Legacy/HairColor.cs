/*
 * Loads hair colour picklist entries as HairColor records through LegacyParser.ListAsync. A
 * private Parser fills the Id, DisplayOrder and Subject inherited from PicklistItem.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.NorveVex.Legacy;
internal record HairColor : PicklistItem
{
    /// <summary>
    /// Shows only what PicklistItem shows, which is the Subject.
    /// </summary>
    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder) => base
        .GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// Sets all three required properties; DisplayOrder is read as a long, like Id.
    /// </summary>
    static HairColor Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(global::a.ay.akm()),
        DisplayOrder = Context.TryParseLong(global::a.ay.akn()),
        Subject = Context.TryParseString(global::a.ay.ako()),
    };

    public static IAsyncEnumerable<HairColor> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => LegacyParser.ListAsync(
        ConnectionString: ConnectionString,
        ConnectionType: ConnectionType,
        Parser: Parser,
        Query: global::a.ay.akp(),
        Token: Token);
}
