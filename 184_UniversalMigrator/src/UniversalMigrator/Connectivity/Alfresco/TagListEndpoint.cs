/*
 * Lists tags from the tags path, sending the default includes together with the caller's arguments
 * and reading back the list.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Alfresco;

public class TagListEndpoint : ListEndpoint<TagJson>
{
    protected override Task<ImmutableArray<TagJson>?> FilterInternalAsync(ArgRequest Input, CancellationToken Token)
    {
        string URI = ApiClient.Shard.ApiHost.AbsoluteUri(Cs.api.v1.tags, [GetIncludes(), Input]);
        return GetListAsync<TagJson>(ApiClient.DefaultSender, URI, Token);
    }
}
