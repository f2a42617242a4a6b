/*
 * Fetches one aspect definition by id from the content-management dictionary API, putting the
 * aspect includes into the request URI and reading a single entry from the response.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Alfresco;

public class AspectItemEndpoint : ItemEndpoint<AspectDefinitionJson>
{
    protected override ArgRequest GetIncludes() => DefaultIncludes.Aspect;

    protected override Task<AspectDefinitionJson> GetInternalAsync(string Id, CancellationToken Token)
    {
        var AbsoluteUri = ApiClient.Shard!.ApiHost.AbsoluteUri(
            $"/resources/content-management/dictionary/versions/1/aspects/{Id}", [GetIncludes()]);

        return GetEntryAsync<AspectDefinitionJson>(ApiClient.DefaultSender!, AbsoluteUri, Token);
    }
}
