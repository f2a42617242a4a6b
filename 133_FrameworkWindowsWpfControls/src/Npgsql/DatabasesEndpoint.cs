using System.Runtime.CompilerServices;

namespace Npgsql;

public class DatabasesEndpoint : DisplayClass
{
    public required NpgSqlHelper ApiClient { get; init; }

    /// <summary>
    /// Lists one row per database of the cluster, the templates included.
    /// </summary>
    public IAsyncEnumerable<DatabaseJson> ListAsync([EnumeratorCancellation] CancellationToken Token = default) => NpgSqlHelper.Server.ListAsync(ApiClient.ConnectionString, DatabaseJson.Parser, @"
            select datname, datistemplate from pg_database
        ", Token);
}
