using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EltaRa.Legacy;

/// <summary>
/// One outcome row on a contact, keyed by its numeric id, with its type, text and the audit fields.
/// </summary>
internal record ContactOutcome : LegacyRecord<long>
{
    public required string ContactId { get; init; }
    public required string? Type { get; init; }
    public required string? Description { get; init; }
    public required long? Created_By { get; init; }
    public required long? Updated_By { get; init; }
    public required DateOnly? Created_At { get; init; }
    public required DateOnly? Updated_At { get; init; }

    /// <summary>
    /// Adds the type to the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Type);
    }

    private static ContactOutcome Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseLong(Source__Id),
            ContactId = Context.TryParseString(Source__ContactId, Trim: true)!,
            Type = Context.TryParseString(Source__Type, Trim: true),
            Description = Context.TryParseString(Source__Description, Trim: true),
            Created_At = Context.Created_At(),
            Updated_At = Context.Updated_At(),
            Created_By = Context.Created_By(),
            Updated_By = Context.Updated_By()
        };
    }

    /// <summary>
    /// Streams the contact outcomes lazily; the token cancels the enumeration.
    /// </summary>
    public static IAsyncEnumerable<ContactOutcome> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Source__ContactOutcome_List, Token);
    }
}
