/*
 * Streams rows of the legacy PostalAddress table as immutable records, one per address, each tied
 * to a contact by ContactId. ListAsync passes a ten-column SELECT and the private Parser mapper to
 * LegacyParser.ListAsync. Parser reads the address parts with TryParseString and reads the update
 * time and username through the shared CommonColumns helpers.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.RalteFen.Legacy;

internal record PostalAddress : LegacyBase
{
    /// <summary>
    /// The query does no join, so only the contact's key is loaded as text, not the contact itself.
    /// </summary>
    public required string ContactId { get; init; }
    public required string Location { get; init; }
    public required string Street { get; init; }
    public required string City { get; init; }
    public required string Region { get; init; }
    public required string PostalCode { get; init; }
    public required string Country { get; init; }
    /// <summary>
    /// Parser reads this through Context.UpdatedByUserName with CommonColumns, whereas the address
    /// fields use PostalAddressColumns.
    /// </summary>
    public required string UpdatedBy_Username { get; init; }

    /// <summary>
    /// The debugger display shows Street, City, Region, PostalCode and Country as one array entry
    /// and leaves out ContactId and Location.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(new [] {Street, City, Region, PostalCode, Country});

    #region Фабрики

    /// <summary>Одиночная загрузка из row.</summary>
    private static PostalAddress Parser(DataReaderParserContext Context) =>
        new() {
                  Id = Context.TryParseString(PostalAddressColumns.Id),
                  ContactId = Context.TryParseString(PostalAddressColumns.ContactId),
                  Location = Context.TryParseString(PostalAddressColumns.Location),
                  Street = Context.TryParseString(PostalAddressColumns.Street),
                  City = Context.TryParseString(PostalAddressColumns.City),
                  Region = Context.TryParseString(PostalAddressColumns.Region),
                  PostalCode = Context.TryParseString(PostalAddressColumns.PostalCode),
                  Country = Context.TryParseString(PostalAddressColumns.Country),
                  Updated_At = Context.UpdatedAt(CommonColumns.UpdatedAt),
                  UpdatedBy_Username = Context.UpdatedByUserName(CommonColumns.UpdatedBy_Username)
              };

    /// <summary>Поток всех записей таблицы. Enumeration неблокирующая.</summary>
    public static IAsyncEnumerable<PostalAddress> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
                                                            CancellationToken Token = default)
    {
        // Without an ORDER BY the database picks the row order, unlike the LookUpCode query, which
        // sorts by update time and then by Id.
        var SqlText = $"""
                       SELECT [PostalAddress].[Id],
                              [PostalAddress].[ContactId],
                              [PostalAddress].[Location],
                              [PostalAddress].[Street],
                              [PostalAddress].[City],
                              [PostalAddress].[Region],
                              [PostalAddress].[PostalCode],
                              [PostalAddress].[Country],
                              [PostalAddress].[UpdatedBy_Username],
                              [PostalAddress].[Updated_At]
                       FROM [PostalAddress]
                       """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlText, Token);
    }
    #endregion
}
