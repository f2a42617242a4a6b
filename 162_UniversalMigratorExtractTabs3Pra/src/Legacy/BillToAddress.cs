/*
 * Reads bill-to address rows from a legacy database into immutable BillToAddress records, along
 * the same path as ActivityTime. ListAsync passes the query from LeCa.Name, the connection details
 * and the private Parser to LegacyParser.ListAsync, which yields the records as an async stream.
 */
using UniversalMigrator.Common.Exceptions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;

/// <summary>
/// Each record carries both a contact key and a matter id, a display order, and up to three address
/// lines with city, state, zip, country and email. All members are required, and the default!
/// initializers only silence nullable warnings.
/// </summary>
internal record BillToAddress : LegacyRecord<long>
{
    public required string ContactRpKey { get; init; } = default!;

    public required string MatterId { get; init; } = default!;

    public required long DisplayOrder { get; init; } = default!;

    public required string Description { get; init; } = default!;

    public required string Line1 { get; init; } = default!;

    public required string Line2 { get; init; } = default!;

    public required string Line3 { get; init; } = default!;

    public required string City { get; init; } = default!;

    public required string State { get; init; } = default!;

    public required string Zip { get; init; } = default!;

    public required string Country { get; init; } = default!;

    public required string Email { get; init; } = default!;

    /// <summary>
    /// Adds the contact key as data and the Id as a postfix on top of whatever the base builder
    /// already shows.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(ContactRpKey)
            .Postfix.Add(Id);

    /// <summary>
    /// Builds one record from the row the context exposes, and every string column is read through
    /// TryParseString with its flag set to true. Each required member must be assigned here or the
    /// initializer will not compile.
    /// </summary>
    private static BillToAddress Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong(LeCa.Name.ActivityTimeKeyCode),
            ContactRpKey = Context.TryParseString(LeCa.Name.BillToAddressBillToRpIndex, true),
            Description = Context.TryParseString(LeCa.Name.ActivityTimeDescription, true),
            MatterId = Context.TryParseString(LeCa.Name.MatterIndex, true),
            DisplayOrder = Context.TryParseLong(LeCa.Name.BillToAddressDisplayOrder),
            Line1 = Context.TryParseString(LeCa.Name.BillToAddressLine1, true),
            Line2 = Context.TryParseString(LeCa.Name.BillToAddressLine2, true),
            Line3 = Context.TryParseString(LeCa.Name.BillToAddressLine3, true),
            City = Context.TryParseString(LeCa.Name.BillToAddressCity, true),
            State = Context.TryParseString(LeCa.Name.BillToAddressState, true),
            Zip = Context.TryParseString(LeCa.Name.BillToAddressZip, true),
            Country = Context.TryParseString(LeCa.Name.BillToAddressCountry, true),
            Email = Context.TryParseString(LeCa.Name.BillToAddressEmail, true)
        };

    /// <summary>
    /// Returns the sequence from LegacyParser.ListAsync directly, without iterating it, so this
    /// method only chooses the query and the parser.
    /// </summary>
    public static IAsyncEnumerable<BillToAddress> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var sql = LeCa.Name.BillToAddressQuery;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
