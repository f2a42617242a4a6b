using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Common.ClioGrow.Agents;
using UniversalMigrator.Connectivity.ClioGrow;

namespace UniversalMigrator.Common.ClioGrow.Caching;

/// <summary>
/// Base for queries that read one record type through the default signed-in client; by default the
/// whole listing of the client's endpoint for that type.
/// </summary>
public abstract class ApiQuery<TJson> : AsyncQuery<TJson>
    where TJson : DisplayRecord
{
    public required ApiClientInfoResults ApiClients {protected get; init;}

    protected override IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
    {
        // With no default client the query yields nothing.
        return ApiClients.DefaultClient is { } ApiClient
            ? GetValuesAsync(ApiClient, Token)
            : AsyncEnumerable.Empty<TJson>();
    }

    protected virtual IAsyncEnumerable<TJson> GetValuesAsync(
        ApiClient ApiClient,
        CancellationToken Token
    )
    {
        return ApiClient.GetEndpoint<TJson>().ListAsync(Token);
    }
}
