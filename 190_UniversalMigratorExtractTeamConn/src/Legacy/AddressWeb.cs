/*
 * Maps rows of the web address table to AddressWeb records, each linking a web address name to a
 * contact and a type by id. ListAsync hands the SELECT and Parser to LegacyParser.ListAsync and
 * returns an async sequence.
 */
namespace UniversalMigrator.Extract.TeamConnect.Legacy;

internal record AddressWeb : LegacyRecord<Int64>
{
    public required Int64? VersionId { get; init; }
    public required Int64? Type_Id { get; init; }
    public required Int64? Contact_Id { get; init; }
    public required String? WebAddressname { get; init; }

    /// <summary>
    /// The debugger display adds WebAddressname after the base record's data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(WebAddressname);

    private static AddressWeb Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(),
        VersionId = Context.VersionId(),
        Type_Id = Context.Type_Id(),
        Contact_Id = Context.ContactId(),
        WebAddressname = Context.TryParseString(V("WebAddressname")),
    };

    public static IAsyncEnumerable<AddressWeb> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, /*lang=sql*/@"SELECT * FROM email_address_web_address", Token);
}
