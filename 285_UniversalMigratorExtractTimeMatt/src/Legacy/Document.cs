/*
 * Reads document rows from the %DOCUMENTS table, joined to %BASE_USERS on the creator ID, and maps
 * each row to an immutable Document record. ExpandFullPath turns a stored content path into a full
 * path by swapping a leading ampersand for a document root. ListAsync passes the query and Parser
 * to LegacyParser.ListAsync.
 */
using System.Collections.Immutable;

using UniversalMigrator.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeMatters.Legacy;
internal record Document : LegacyRecord<string>
{
    public required string ContactId { get; init; }

    public required string MatterId { get; init; }

    public required string Description { get; init; }

    public required string? ContentPath { get; init; }

    public required ImmutableArray<string> Code { get; init; }

    public required DateTime? Date_Local { get; init; }

    public required string? Created_By_User_UserName { get; init; }

    public required DateTime? Created_At_Local { get; init; }

    public required DateTime? Updated_At_Local { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Description);

    public string ExpandFullPath(string DocumentRoot)
        => ExpandFullPath(DocumentRoot, ContentPath!);

    public static string ExpandFullPath(string DocumentRoot, string FullPath)
    {
        var TemporaryPath = FullPath;
        // Only a leading '&' marks a root-relative path: it is dropped and DocumentRoot is
        // prefixed as is, with no separator added. For example, root C:\Docs with &\a.pdf gives
        // C:\Docs\a.pdf, and any other path comes back unchanged.
        if (TemporaryPath.StartsWith('&'))
        {
            TemporaryPath = DocumentRoot + FullPath[1..];
        }

        return TemporaryPath;
    }

    /// <summary>
    /// CONTENT holds the raw stored path that ExpandFullPath resolves later; the Tm-prefixed
    /// helpers read the other columns.
    /// </summary>
    private static Document Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TmId(),
        ContactId = Context.TmContactId(),
        MatterId = Context.TmMatterId(),
        ContentPath = Context.TryParseString(@"CONTENT", true),
        Code = Context.TmCCode(),
        Description = Context.TmDescription(),
        Date_Local = Context.TmDateTime(),
        Created_By_User_UserName = Context.TmCreatedBy_User_Login(),
        Created_At_Local = Context.TmCreatedAt(),
        Updated_At_Local = Context.TmUpdatedAt()
    };

    /// <summary>
    /// Quotes in Schema are doubled so it stays one quoted identifier, for example my"s becomes
    /// "my""s". Because of the inner join, documents with no matching creator row are left out.
    /// </summary>
    public static IAsyncEnumerable<Document> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        string Schema,
        CancellationToken Token = default)
        => LegacyParser.ListAsync(
            ConnectionString,
            ConnectionType,
            Parser,
            @"SELECT * FROM """ + Schema?.Replace("\"", "\"\"") + @""".""%DOCUMENTS"" T INNER JOIN """ + Schema?.Replace("\"", "\"\"") + @""".""%BASE_USERS"" U ON T.""CREATED_BY_ID"" = U.""ID""",
            Token);
}
