/*
 * Reads rows of the RalteFen Contact table into Address records. ListAsync hands a fixed query and
 * the private Parser to LegacyParser.ListAsync, and Parser builds one record from each row's named
 * columns. String columns are trimmed, and the AddressType text is turned into an enum by
 * AddressTypes.Parse. The query's column names and aliases must match the names Parser asks for.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;

namespace UniversalMigrator.Extract.RalteFen.Legacy;

internal static class AddressTypes
{
    /// <summary>
    /// Matching ignores case because the text is upper-cased first, so "email" and "Email" both
    /// give AddressType.Email. Any text not listed, such as "Phone", gives AddressType.Unknown
    /// instead of failing.
    /// </summary>
    public static AddressType Parse(string Value) =>
        Value.ToUpperInvariant() switch
        {
            "BUSINESSPHONE" => AddressType.BusinessPhone,
            "EMAIL"         => AddressType.Email,
            "EMAIL2"        => AddressType.Email2,
            "FAX"           => AddressType.Fax,
            "HOMEPHONE"     => AddressType.HomePhone,
            "IMADDRESS"     => AddressType.IMAddress,
            "MOBILE"        => AddressType.Mobile,
            "OTHERPHONE"    => AddressType.OtherPhone,
            "PAGER"         => AddressType.Pager,
            "X"             => AddressType.X,
            "WEBADDRESS"    => AddressType.WebAddress,
            _               => AddressType.Unknown
        };
}

/// <summary>
/// [RalteFen.Contact] (relational table).
/// </summary>
internal record Address : LegacyBase
{
    public required string ContactId { get; init; }
    public required AddressType AddressType { get; init; }
    public required string Value { get; init; }
    public required string UpdatedByUserName { get; init; }

    /// <summary>
    /// Builds on the base display by adding Value as the data part, then the contact id and the
    /// address type as postfix entries.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder: Builder)
            .Data.Add(value: Value)
            .Postfix.AddExpression(value: ContactId, name: "ContactId")
            .Postfix.Add(value: AddressType);
    }

    /// <summary>
    /// Id is read from the column that the query aliases as "Id". UpdatedByUserName comes from the
    /// Updated_By column through the context's UpdatedByUserName helper rather than being read as a
    /// plain string.
    /// </summary>
    private static Address Parser(DataReaderParserContext Context)
    {
        var result = new Address
        {
            Id = Context.TryParseString(name: "Id", trim: true),
            ContactId = Context.TryParseString(name: "Contact_Id", trim: true),
            AddressType = AddressTypes.Parse(Value: Context.TryParseString(name: "AddressType", trim: true)),
            Value = Context.TryParseString(name: "Value", trim: true),
            UpdatedByUserName = Context.UpdatedByUserName(Name: "Updated_By"),
            Updated_At = Context.UpdatedAt(Name: "Updated_At")
        };
        return result;
    }

    public static IAsyncEnumerable<Address> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // ID is aliased to Id so that Parser can look it up under that name.
        const string query =
            """
            SELECT [ID] AS [Id]             -- NOT rowid!
                 , [Contact_Id]
                 , [AddressType]
                 , [Value]
                 , [Updated_By]
                 , [Updated_At]
            FROM [RalteFen].[Contact]
            """;
        return LegacyParser.ListAsync(ConnectionString: ConnectionString, ConnectionType: ConnectionType,
            Parser: Parser, Query: query, Token: Token);
    }
}
