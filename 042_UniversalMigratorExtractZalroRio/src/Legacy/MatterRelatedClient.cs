using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;

/// <summary>
/// A record from the <c>[MatterRelatedClients]</c> table in the ZalroRio source database.
/// </summary>
internal record MatterRelatedClient : LegacyRecord<long>
{
    /// <summary>
    /// The value of the <c>[ContactId]</c> column corresponding to the column declaration order of the
    /// <c>[MatterRelatedClients]</c> table.
    /// </summary>
    public required long? ContactId { get; init; }

    /// <summary>
    /// The value of the <c>[RelationshipTypeId]</c> column corresponding to the column declaration order of the
    /// <c>[MatterRelatedClients]</c> table.
    /// </summary>
    public required long? RelationShipType_Id { get; init; }

    /// <summary>
    /// The postfix builds an "is null" expression over ContactId. Nothing is appended to the data
    /// portion.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Postfix.AddExpression(ContactId, @"is null");
    }

    /// <summary>
    /// Parses a row from the <c>[MatterRelatedClients]</c> table in the ZalroRio source database.
    /// </summary>
    private static MatterRelatedClient Parser(DataReaderParserContext Context)
    {
        // Both foreign ids pass through DefaultIsNull(0), so a parsed value of 0 becomes null in
        // the same way a missing one does. Any code testing ContactId for null must therefore also
        // expect rows whose stored id was 0.
        return new MatterRelatedClient
        {
            Id = Context.TryParseLong(LegacyResourceAccessor.Text["Index"]!),
            ContactId = Context.TryParseLong(LegacyResourceAccessor.Text["ContactId"]!).DefaultIsNull(0),
            RelationShipType_Id = Context.TryParseLong(LegacyResourceAccessor.Text["RelationshipTypeId"]!).DefaultIsNull(0)
        };
    }

    /// <summary>
    /// Enumerates all rows from the <c>[MatterRelatedClients]</c> table in the ZalroRio source database.
    /// </summary>
    public static IAsyncEnumerable<MatterRelatedClient> ListAsync(string ConnectionString,
        DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The resource key must match the query that returns Index, ContactId and
        // RelationshipTypeId.
        string Query = LegacyResourceAccessor.SQL["MatterRelatedClient"]!;

        // Enumeration opens the read, and Token applies between rows.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
