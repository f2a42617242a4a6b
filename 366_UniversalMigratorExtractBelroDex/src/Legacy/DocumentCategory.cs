/*
 * Streams the legacy DocumentCategory table as records that carry only the id and the category
 * description as Subject. It reads them through LegacyParser.ListAsync with the SELECT and Parser
 * below.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelroDex.Legacy;

internal record DocumentCategory : LegacyRecord<long>
{
    public required string Subject { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);
    }
    /// <summary>
    /// Unlike the other lookup records, this calls Description with no column name, so it depends
    /// on the helper's own choice of column rather than on the Subject alias.
    /// </summary>
    private static DocumentCategory Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.RecordId(IdColumn),
            Subject = Context.Description(),
        };
    }
    public static IAsyncEnumerable<DocumentCategory> ListAsync(string ConnectionString
        , DatabaseConnectionType ConnectionType
        , CancellationToken Token = default)
    {
        const string sql = //lang=sqlite
            """
            SELECT Description AS Subject
            FROM DocumentCategory
            """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
