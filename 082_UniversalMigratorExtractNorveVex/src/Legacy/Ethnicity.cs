/*
 * Loads ethnicity picklist entries as Ethnicity records through LegacyParser.ListAsync. A private
 * Parser fills the Id, DisplayOrder and Subject properties inherited from PicklistItem.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.NorveVex.Legacy;
internal record Ethnicity : PicklistItem
{
    /// <summary>
    /// Display falls through to PicklistItem, which already shows Subject.
    /// </summary>
    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder) => base
        .GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// All three properties are required by the base types, so each one must be assigned here.
    /// </summary>
    static Ethnicity Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(global::a.ay.akf()),
        DisplayOrder = Context.TryParseLong(global::a.ay.akg()),
        Subject = Context.TryParseString(global::a.ay.akh()),
    };

    public static IAsyncEnumerable<Ethnicity> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => LegacyParser.ListAsync(
        ConnectionString: ConnectionString,
        ConnectionType: ConnectionType,
        Parser: Parser,
        Query: global::a.ay.aki(),
        Token: Token);
}
