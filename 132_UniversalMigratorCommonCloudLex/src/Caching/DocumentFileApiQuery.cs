/*
 * Supplies document files from the client's document-file query, copied with Threads set to
 * AgentConcurrency.WebRequests.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Caching;

public class DocumentFileApiQuery : ApiQuery<DocumentFileJson>
{
    protected override IAsyncEnumerable<DocumentFileJson> GetValuesAsync(ApiClient ApiClient, UserJson User, CancellationToken Token)
    {
        return ApiClient.DocumentFile.GetQueryAsync() with { Threads = AgentConcurrency.WebRequests };
    }
}
