/*
 * Streams the legacy ContactRelatedContact link rows as ContactRelatedContact records, each tying
 * a parent contact id to a child contact id with a role id. ListAsync hands the SELECT and Parser
 * to LegacyParser.ListAsync, and Parser reads the three ids by their property names.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelroDex.Legacy;

internal record ContactRelatedContact : LegacyRecord<long>
{
    public required long ParentContactId { get; init; }
    public required long ChildContactId { get; init; }
    public required long ChildContactRelatedContactRoleId { get; init; }
    /// <summary>
    /// Adds no data of its own, so the display shows only what the base record builds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }
    /// <summary>
    /// All three ids go through TryParseLong, whereas ContactDetail reads its contact id through
    /// PartyId. The names passed through nameof must match the SELECT columns.
    /// </summary>
    private static ContactRelatedContact Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.RecordId(IdColumn),
            ParentContactId = Context.TryParseLong(nameof(ParentContactId)),
            ChildContactId = Context.TryParseLong(nameof(ChildContactId)),
            ChildContactRelatedContactRoleId =
                Context.TryParseLong(nameof(ChildContactRelatedContactRoleId)),
        };
    }
    public static IAsyncEnumerable<ContactRelatedContact> ListAsync(string ConnectionString
        , DatabaseConnectionType ConnectionType
        , CancellationToken Token = default)
    {
        const string sql = //lang=sqlite
            """
            SELECT ParentContactId
            , ChildContactId
            , ChildContactRelatedContactRoleId
            FROM ContactRelatedContact
            """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
