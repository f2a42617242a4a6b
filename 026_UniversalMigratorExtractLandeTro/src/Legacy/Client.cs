/*
 * Reads rows from RSTranslate.CLIENTS into Client records. ListAsync passes its fixed query and
 * the private Parser to LegacyParser.ListAsync, and Parser maps each column by name, so the SELECT
 * list and Parser must name the same columns.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LandeTro.Legacy;

internal record Client : LegacyRecord<long>
{
    public required string ReferenceCode { get; init; }
    public required string FullName { get; init; }
    public required string AttentionTo { get; init; }
    public required string? Category { get; init; }
    /// <summary>
    /// Opened_At, Closed_At and Inactive_At come from START, CLOSED and INACTIVE, and each is run
    /// through OldIsNull with a null DateTime? as its argument, which is why all three are
    /// nullable.
    /// </summary>
    public required DateTime? Opened_At { get; init; }
    public required DateTime? Closed_At { get; init; }
    public required DateTime? Inactive_At { get; init; }

    /// <summary>
    /// Appends FullName to the debugger text from the base record.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullName);

    private static Client Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.EntryId("ID"),
        ReferenceCode = Context.TryParseString("CLIENT"),
        FullName = Context.TryParseString("CLIENT_NAME"),
        AttentionTo = Context.TryParseString("ADD_TO"),
        Category = Context.TryParseString("CATEGORY"),
        Opened_At = Context.TryParseDateTime("START").OldIsNull(default(DateTime?)),
        Closed_At = Context.TryParseDateTime("CLOSED").OldIsNull(default(DateTime?)),
        Inactive_At = Context.TryParseDateTime("INACTIVE").OldIsNull(default(DateTime?)),
    };

    public static IAsyncEnumerable<Client> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string SqlQuery =
        """
        SELECT
              ID
            , CLIENT
            , CLIENT_NAME
            , ADD_TO
            , CATEGORY
            , START
            , CLOSED
            , INACTIVE
        FROM RSTranslate.CLIENTS
        """;
        // Returns the sequence from LegacyParser.ListAsync; the caller's token goes with it.
        return LegacyParser.ListAsync<Client>(ConnectionString, ConnectionType, Parser, SqlQuery, Token);
    }
}
