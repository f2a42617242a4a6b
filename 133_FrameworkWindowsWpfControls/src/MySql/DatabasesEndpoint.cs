using System.Runtime.CompilerServices;

namespace MySql;

public class DatabasesEndpoint : DisplayClass
{
    public required MySqlHelper ApiClient { get; init; }

    /// <summary>
    /// Lists one row per database (schema) on the server, the system ones included. Which rows are
    /// visible depends on the login's privileges.
    /// </summary>
    public IAsyncEnumerable<DatabaseJson> ListAsync([EnumeratorCancellation] CancellationToken Token = default) => MySqlHelper.Server.ListAsync(ApiClient.ConnectionString, DatabaseJson.Parser, @"
            show databases
        ", Token);
}
