/*
 * Fetches one type definition by id from the content-management dictionary API, adding the type
 * includes to the request URI and reading a single entry from the response.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Alfresco;

public class TypeItemEndpoint : ItemEndpoint<TypeDefinitionJson>
{
    protected override ArgRequest GetIncludes() => DefaultIncludes.Type;

    protected override Task<TypeDefinitionJson> GetInternalAsync(string Id, CancellationToken Token)
    {
        var AbsoluteUri = ApiClient.Shard!.ApiHost.AbsoluteUri(
            $"/resources/content-management/dictionary/versions/1/types/{Id}", [GetIncludes()]);

        return GetEntryAsync<TypeDefinitionJson>(ApiClient.DefaultSender!, AbsoluteUri, Token);
    }
}
