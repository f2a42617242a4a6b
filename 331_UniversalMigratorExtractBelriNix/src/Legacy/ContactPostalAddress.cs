using UniversalMigrator.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelriNix.Legacy;

/// <summary>
///     Represents an immutable legacy contact postalAddress record.
/// </summary>
internal record ContactPostalAddress : LegacyRecord<string>
{
    /// <summary>
    ///    Gets the identifier for Contact.
    /// </summary>
    public required string ContactId { get; init; }

    /// <summary>
    ///    Gets the identifier for CompanyContact.
    /// </summary>
    public required string CompanyContactId { get; init; }

    /// <summary>
    ///    Gets the identifier for CompanyContactPostalAddress.
    /// </summary>
    public required string CompanyContactPostalAddressId { get; init; }

    /// <summary>
    ///    Gets the identifier for Type.
    /// </summary>
    public required string TypeId { get; init; }

    /// <summary>
    ///    Gets the display order.
    /// </summary>
    public required long DisplayOrder { get; init; }

    /// <summary>
    ///    Gets address line 1.
    /// </summary>
    public required string? Line1 { get; init; }

    /// <summary>
    ///    Gets address line 2.
    /// </summary>
    public required string? Line2 { get; init; }

    /// <summary>
    ///    Gets address line 3.
    /// </summary>
    public required string? Line3 { get; init; }

    /// <summary>
    ///    Gets address line 4.
    /// </summary>
    public required string? Line4 { get; init; }

    /// <summary>
    ///    Gets address line 5.
    /// </summary>
    public required string? Line5 { get; init; }

    /// <summary>
    ///    Gets the identifier for City.
    /// </summary>
    public required string CityId { get; init; }

    /// <summary>
    ///    Gets the country.
    /// </summary>
    public required string? Country { get; init; }

    /// <summary>
    ///    Gets the status.
    /// </summary>
    public required bool Status { get; init; }

    /// <summary>
    /// Adds the first address line to the base debugger display; the other lines, the city and the
    /// country do not appear there.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Line1);
    }

    /// <summary>
    /// Maps one row to an address record. The initializer order differs from the property order,
    /// with DisplayOrder set after Line5; each value comes from its own Schema column, so the order
    /// of assignments does not change the result.
    /// </summary>
    private static ContactPostalAddress Parser(DataReaderParserContext Context)
    {
        // CityId is a required non-null string but is read with TryParseId like the other
        // identifiers, while Country is read as a nullable string.
        return new ContactPostalAddress()
        {
           Id = Context.TryParseId(Schema.Id),
           ContactId = Context.TryParseId(Schema.ContactId),
           CompanyContactId = Context.TryParseId(Schema.CompanyContactId),
           CompanyContactPostalAddressId = Context.TryParseId(Schema.CompanyContactPostalAddressId),
           TypeId = Context.TryParseId(Schema.TypeId),
           Line1 = Context.TryParseString(Schema.Line1),
           Line2 = Context.TryParseString(Schema.Line2),
           Line3 = Context.TryParseString(Schema.Line3),
           Line4 = Context.TryParseString(Schema.Line4),
           Line5 = Context.TryParseString(Schema.Line5),
           DisplayOrder = Context.TryParseLong(Schema.DisplayOrder),
           CityId = Context.TryParseId(Schema.CityId),
           Country = Context.TryParseString(Schema.Country),
           Status = Context.TryParseStatus(Schema.Status)
        };
    }

    /// <summary>
    ///     Lists all records from the legacy data store.
    /// </summary>
    /// <param name="ConnectionString">The database connection string.</param>
    /// <param name="ConnectionType">The database connection type.</param>
    /// <param name="Token">The cancellation token.</param>
    /// <returns>An asynchronous sequence of records.</returns>
    public static IAsyncEnumerable<ContactPostalAddress> ListAsync(string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // The query text comes from ContactPostalAddressQuery.Csv, so every Schema column read in
        // Parser has to be selected by that query.
        string query = ContactPostalAddressQuery.Csv;
        // Delegates reading to LegacyParser with Parser as the row mapper; the token is passed on
        // so the read can be cancelled.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
