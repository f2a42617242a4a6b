/*
 * Reads rows of the web address type table into AddressWebType records. ListAsync returns them as
 * an async sequence built by LegacyParser.ListAsync from the SELECT and Parser.
 */
namespace UniversalMigrator.Extract.TeamConnect.Legacy;

internal record AddressWebType : AddressTypeBase
{
    private static AddressWebType Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(),
        IsActive = Context.IsActive(),
        DisplayOrder = Context.DisplayOrder(),
        VersionId = Context.VersionId(),
        Parent_Id = Context.Parent_Id(),
        Subject = Context.Name(),
    };

    /// <summary>
    /// Differs from AddressPostalType.ListAsync only in the table it selects from and the record
    /// type it returns.
    /// </summary>
    public static IAsyncEnumerable<AddressWebType> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, /*lang=sql*/@"SELECT * FROM email_address_web_types", Token);
}
