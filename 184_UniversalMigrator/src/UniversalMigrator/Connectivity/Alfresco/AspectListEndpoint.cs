/*
 * Lists aspect definitions from the dictionary API, combining the aspect includes with the
 * caller's filter arguments in the request URI; paging and customization come from ListEndpoint's
 * FilterAsync and GetQuery.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Alfresco;

public class AspectListEndpoint : ListEndpoint<AspectDefinitionJson>
{
    protected override ArgRequest GetIncludes() => DefaultIncludes.Aspect;

    protected override Task<ImmutableArray<AspectDefinitionJson>?> FilterInternalAsync(ArgRequest Input, CancellationToken Token)
    {
        var AbsoluteUri = ApiClient.Shard!.ApiHost.AbsoluteUri(
            $"/resources/content-management/dictionary/versions/1/aspects", [GetIncludes(), Input]);

        return GetListAsync<AspectDefinitionJson>(ApiClient.DefaultSender!, AbsoluteUri, Token);
    }
}
