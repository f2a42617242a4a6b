using UniversalMigrator.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelriNix.Legacy;

/// <summary>
///     Represents an immutable legacy contact phone number record.
/// </summary>
internal record ContactPhoneNumber : LegacyRecord<string>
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
    ///    Gets the identifier for CompanyContactPhoneNumber.
    /// </summary>
    public required string CompanyContactPhoneNumberId { get; init; }

    /// <summary>
    ///    Gets the identifier for Type.
    /// </summary>
    public required string TypeId { get; init; }

    /// <summary>
    ///    Gets the display order.
    /// </summary>
    public required long DisplayOrder { get; init; }

    /// <summary>
    ///    Gets the label.
    /// </summary>
    public required string? Label { get; init; }

    /// <summary>
    ///    Gets the phone number.
    /// </summary>
    public required string? PhoneNumber { get; init; }

    /// <summary>
    ///    Gets the phone extension.
    /// </summary>
    public required string? PhoneExt { get; init; }

    /// <summary>
    ///    Gets the status.
    /// </summary>
    public required bool Status { get; init; }

    /// <summary>
    /// Adds the phone number to the base debugger display, so a record shows in the debugger by its
    /// number as well as its base fields.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(PhoneNumber);
    }

    /// <summary>
    /// Maps one row of the reader to a record; every column is read through the context's TryParse
    /// helpers rather than read directly from the reader.
    /// </summary>
    private static ContactPhoneNumber Parser(DataReaderParserContext Context)
    {
        return new ContactPhoneNumber()
        {
           Id = Context.TryParseId(Schema.Id),
           ContactId = Context.TryParseId(Schema.ContactId),
           CompanyContactId = Context.TryParseId(Schema.CompanyContactId),
           CompanyContactPhoneNumberId = Context.TryParseId(Schema.CompanyContactPhoneNumberId),
           TypeId = Context.TryParseId(Schema.TypeId),
           DisplayOrder = Context.TryParseLong(Schema.DisplayOrder),
           Label = Context.TryParseString(Schema.Label),
           PhoneNumber = Context.TryParseString(Schema.PhoneNumber),
           PhoneExt = Context.TryParseString(Schema.PhoneExt),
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
    public static IAsyncEnumerable<ContactPhoneNumber> ListAsync(string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // The query text comes from ContactPhoneNumberQuery.Csv, so the column names given in
        // Schema must match what that query selects.
        string query = ContactPhoneNumberQuery.Csv;
        // Returns the lazy sequence from LegacyParser, which is given Parser to build one record
        // per row; the token is passed on so a long read can be cancelled.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
