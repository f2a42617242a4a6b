/*
 * Lists practice areas from the legacy database. ListAsync passes the query text from __ and the
 * Parser to the shared legacy parser. Parser builds each record from the Id, Subject and Created
 * columns named in that same __ table.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using __ = Text.__SolvaLio;

namespace UniversalMigrator.Extract.SolvaLio.Legacy;

/// <summary>
/// The Legacy <see cref="PracticeArea"/> Record
/// </summary>
internal record PracticeArea : LegacyRecord<string>
{
    public required string Subject { get; init; }

    public required DateTime Created_At { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Subject);

    /// <summary>
    /// Having no access modifier, Parser is private, so it is reached only through ListAsync.
    /// </summary>
    static PracticeArea Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(__.Id),
        Subject = Context.TryParseString(__.Subject),
        Created_At = Context.Created_At(__.Created),
    };

    public static IAsyncEnumerable<PracticeArea> ListAsync(string ConnectionString
        , DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The query text comes from __ just as the column names do, so the query and the column
        // names stay in the same table.
        var query = __.PracticeAreas;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
