using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EltaRa.Legacy;

/// <summary>
/// One note row on a contact, keyed by its numeric id, with its text and the audit fields.
/// </summary>
internal record ContactNote : LegacyRecord<long>
{
    public required string ContactId { get; init; }
    public required string? Description { get; init; }
    public required long? Created_By { get; init; }
    public required long? Updated_By { get; init; }
    public required DateOnly? Created_At { get; init; }
    public required DateOnly? Updated_At { get; init; }

    private static ContactNote Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseLong(Source__Id),
            ContactId = Context.TryParseString(Source__ContactId, Trim: true)!,
            Description = Context.TryParseString(Source__Description, Trim: true),
            Created_At = Context.Created_At(),
            Updated_At = Context.Updated_At(),
            Created_By = Context.Created_By(),
            Updated_By = Context.Updated_By()
        };
    }

    /// <summary>
    /// Streams the contact notes lazily; the token cancels the enumeration.
    /// </summary>
    public static IAsyncEnumerable<ContactNote> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Source__ContactNote_List, Token);
    }
}
