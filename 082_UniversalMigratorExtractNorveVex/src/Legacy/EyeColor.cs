/*
 * Loads eye colour picklist entries as EyeColor records. It hands LegacyParser.ListAsync a private
 * Parser that sets the inherited Id, DisplayOrder and Subject.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.NorveVex.Legacy;
internal record EyeColor : PicklistItem
{
    /// <summary>
    /// Adds nothing of its own; Subject already appears through PicklistItem.
    /// </summary>
    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder) => base
        .GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// Id, DisplayOrder and Subject are all required, so leaving one out here breaks compilation.
    /// </summary>
    static EyeColor Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(global::a.ay.akj()),
        DisplayOrder = Context.TryParseLong(global::a.ay.akk()),
        Subject = Context.TryParseString(global::a.ay.yk()),
    };

    public static IAsyncEnumerable<EyeColor> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => LegacyParser.ListAsync(
        ConnectionString: ConnectionString,
        ConnectionType: ConnectionType,
        Parser: Parser,
        Query: global::a.ay.akl(),
        Token: Token);
}
