/*
 * Streams the legacy ContactRelatedContactRole lookup table as records whose only own field,
 * Subject, holds the role's description text. ListAsync passes the SELECT and Parser to
 * LegacyParser.ListAsync.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelroDex.Legacy;

internal record ContactRelatedContactRole : LegacyRecord<long>
{
    public required string Subject { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);
    }
    private static ContactRelatedContactRole Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.RecordId(IdColumn),
            Subject = Context.Description(nameof(Subject)),
        };
    }
    public static IAsyncEnumerable<ContactRelatedContactRole> ListAsync(string ConnectionString
        , DatabaseConnectionType ConnectionType
        , CancellationToken Token = default)
    {
        // The Description column is aliased to Subject so that Parser's lookup by nameof(Subject)
        // finds it; removing the alias would break that lookup.
        const string sql = //lang=sqlite
            """
            SELECT Description AS Subject
            FROM ContactRelatedContactRole
            """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
