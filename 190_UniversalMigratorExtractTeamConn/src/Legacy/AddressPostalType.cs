/*
 * Reads rows of the postal address type table into AddressPostalType records. ListAsync returns
 * them as an async sequence built by LegacyParser.ListAsync from the SELECT and Parser.
 */
namespace UniversalMigrator.Extract.TeamConnect.Legacy;

internal record AddressPostalType : AddressTypeBase
{
    /// <summary>
    /// Subject is filled from the row's name value, since the base record has no name field.
    /// </summary>
    private static AddressPostalType Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(),
        IsActive = Context.IsActive(),
        DisplayOrder = Context.DisplayOrder(),
        VersionId = Context.VersionId(),
        Parent_Id = Context.Parent_Id(),
        Subject = Context.Name(),
    };

    public static IAsyncEnumerable<AddressPostalType> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, /*lang=sql*/@"SELECT * FROM email_address_post_types", Token);
}
