/*
 * Maps one row of the legacy contact query onto an immutable Contact record and exposes the rows
 * as an asynchronous stream. ListAsync hands LegacyParser the connection details, the list query
 * Source__Contact_List and the private Parser delegate. Parser then builds one record from the row
 * its DataReaderParserContext is positioned on. Text columns are trimmed on read. The audit values
 * come from the context's Created_At, Updated_At, Created_By and Updated_By helpers rather than
 * from named column constants.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EltaRa.Legacy;

/// <summary>
/// One contact row from the legacy database, keyed by its string id, with its display number, name,
/// e-mail, three phones, one address, a note and the audit fields.
/// </summary>
internal record Contact : LegacyRecord<string>
{
    /// <summary>
    /// Every property is required, so the object initializer in Parser must set each one or the
    /// code does not compile; a new column therefore means a new property here and a new line
    /// there.
    /// </summary>
    public required long DisplayNumber { get; init; }
    public required string? FirstName { get; init; }
    public required string? LastName { get; init; }
    public required string? Email { get; init; }
    public required string? Phone1 { get; init; }
    public required string? Phone2 { get; init; }
    public required string? Phone3 { get; init; }
    public required string? Address_Street1 { get; init; }
    public required string? Address_City { get; init; }
    public required string? Address_Region { get; init; }
    public required string? Address_PostalCode { get; init; }
    public required string? Address_Country { get; init; }
    public required string? Note { get; init; }
    public required long? Created_By { get; init; }
    public required long? Updated_By { get; init; }
    public required DateOnly? Created_At { get; init; }
    public required DateOnly? Updated_At { get; init; }

    /// <summary>
    /// Adds the name to the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Returns the same builder so callers can keep chaining; FirstName and LastName are added
        // in that order after whatever the base display put in.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(FirstName, LastName);
    }

    private static Contact Parser(DataReaderParserContext Context)
    {
        // The null-forgiving operator on Id only quiets the nullable warning and adds no runtime
        // check, so Id holds exactly what TryParseString returns.
        return new()
        {
            Id = Context.TryParseString(Source__Id, Trim: true)!,
            DisplayNumber = Context.TryParseLong(Source__DisplayNumber),
            FirstName = Context.TryParseString(Source__FirstName, Trim: true),
            LastName = Context.TryParseString(Source__LastName, Trim: true),
            Email = Context.TryParseString(Source__Email, Trim: true),
            Phone1 = Context.TryParseString(Source__Phone1, Trim: true),
            Phone2 = Context.TryParseString(Source__Phone2, Trim: true),
            Phone3 = Context.TryParseString(Source__Phone3, Trim: true),
            Address_Street1 = Context.TryParseString(Source__Address_Street1, Trim: true),
            Address_City = Context.TryParseString(Source__Address_City, Trim: true),
            Address_Region = Context.TryParseString(Source__Address_Region, Trim: true),
            Address_PostalCode = Context.TryParseString(Source__Address_PostalCode, Trim: true),
            Address_Country = Context.TryParseString(Source__Address_Country, Trim: true),
            Note = Context.TryParseString(Source__Note, Trim: true),
            Created_At = Context.Created_At(),
            Updated_At = Context.Updated_At(),
            Created_By = Context.Created_By(),
            Updated_By = Context.Updated_By()
        };
    }

    /// <summary>
    /// Streams the contacts lazily; the token cancels the enumeration.
    /// </summary>
    public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Parser is passed as a method group, so LegacyParser decides when it runs; nothing is
        // read until the returned sequence is enumerated.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Source__Contact_List, Token);
    }
}
