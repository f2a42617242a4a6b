/*
 * Lists type definitions from the dictionary API, combining the type includes with the caller's
 * filter arguments in the request URI; ListEndpoint supplies paging and customization.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Alfresco;

public class TypeListEndpoint : ListEndpoint<TypeDefinitionJson>
{
    protected override ArgRequest GetIncludes() => DefaultIncludes.Type;

    protected override Task<ImmutableArray<TypeDefinitionJson>?> FilterInternalAsync(ArgRequest Input, CancellationToken Token)
    {
        var AbsoluteUri = ApiClient.Shard!.ApiHost.AbsoluteUri(
            $"/resources/content-management/dictionary/versions/1/types", [GetIncludes(), Input]);

        return GetListAsync<TypeDefinitionJson>(ApiClient.DefaultSender!, AbsoluteUri, Token);
    }
}
