/*
 * Loads RSCore.DOC_TYPE rows as DocumentCategory records, with ListAsync passing its query and the
 * private Parser to LegacyParser.ListAsync.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LandeTro.Legacy;

internal record DocumentCategory : LegacyRecord<long>
{
    public required string ReferenceCode { get; init; }
    public required string Subject { get; init; }
    public required bool IsEnabled { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    /// <summary>
    /// Subject comes from NAME and ReferenceCode from CIVIL. IsEnabled negates HIDDEN, so a row
    /// whose HIDDEN parses as true gives IsEnabled false, and the reverse.
    /// </summary>
    private static DocumentCategory Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.EntryId("ID"),
        Subject = Context.TryParseString("NAME"),
        ReferenceCode = Context.TryParseString("CIVIL"),
        IsEnabled = !Context.TryParseBoolYN("HIDDEN"),
    };

    public static IAsyncEnumerable<DocumentCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string SqlQuery =
        """
        SELECT
              ID
            , NAME
            , CIVIL
            , HIDDEN
        FROM RSCore.DOC_TYPE
        """;
        return LegacyParser.ListAsync<DocumentCategory>(ConnectionString, ConnectionType, Parser, SqlQuery, Token);
    }
}
