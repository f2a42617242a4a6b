using System.Runtime.CompilerServices;

namespace InterSystems.Data.CacheClient;

public class DatabasesEndpoint : DisplayClass
{
    public required InterSystemsCacheHelper ApiClient { get; init; }

    /// <summary>
    /// Lists one row per namespace of the server (a Caché connection names a namespace where other
    /// servers name a database), the system ones included.
    /// </summary>
    public IAsyncEnumerable<DatabaseJson> ListAsync([EnumeratorCancellation] CancellationToken Token = default) => InterSystemsCacheHelper.Server.ListAsync(ApiClient.ConnectionString, DatabaseJson.Parser, @"
            call %SYS.Namespace_List()
        ", Token);
}
