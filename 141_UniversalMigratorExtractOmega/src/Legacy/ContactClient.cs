/*
 * A link row from the legacy database that ties a contact id to a client id. It is read through
 * LegacyParser with the CONTACT_CLIENTS query, and the static import supplies the IE and Queries
 * names used below.
 */
using static System.Data.IDataReaderParserContextExtensions;

namespace UniversalMigrator.Extract.Omega.Legacy;

/// <summary>
/// Links a client file to the contact that the client is; matters find their client's contact
/// through it.
/// </summary>
internal record ContactClient : LegacyRecord<long>
{
    public required long ContactId { get; init; }
    public required long ClientId { get; init; }

    /// <summary>
    /// Appends both ids, contact first, to the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add($"{this.ContactId}", $"{this.ClientId}");

    /// <summary>
    /// Fills each property from one column, ID, CONTACT_ID or CLIENT_ID, through TryParseLong.
    /// </summary>
    private static ContactClient Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong(IE.ID),
            ContactId = Context.TryParseLong(IE.CONTACT_ID),
            ClientId = Context.TryParseLong(IE.CLIENT_ID),
        };

    public static IAsyncEnumerable<ContactClient> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Queries.CONTACT_CLIENTS, Token);
}
