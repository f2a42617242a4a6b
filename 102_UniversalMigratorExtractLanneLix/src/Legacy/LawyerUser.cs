/*
 * Reads lawyer accounts from a legacy database as User records, with their own query and row
 * mapping.
 */
using App;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LanneLix.Legacy;

internal record LawyerUser : User
{
    /// <summary>
    /// The new modifier hides User's static Parser. Id is read from the column key that Client uses
    /// for Matter_User_Atty, and Email from Client's email key.
    /// </summary>
    private new static LawyerUser Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseString(StringResources.GetString47()),
            Name = Context.TryParseString(StringResources.GetString111()),
            Email = Context.TryParseString(StringResources.GetString33()),
            IsActive = Context.TryParseBool(StringResources.GetString112()),
        };

    public new static IAsyncEnumerable<LawyerUser> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string SQL = StringResources.GetString113();

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
