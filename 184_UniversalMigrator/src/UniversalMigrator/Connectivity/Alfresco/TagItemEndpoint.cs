/*
 * Fetches one tag by appending its id to the tags prefix, adds the default includes, and reads the
 * single entry back.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Alfresco;

public class TagItemEndpoint : ItemEndpoint<TagJson>
{
    protected override Task<TagJson?> GetInternalAsync(string Id, CancellationToken Token)
    {
        var URI = ApiClient.Shard.ApiHost.AbsoluteUri($"{Cs.api.v1.tagsPrefix}{Id}", GetIncludes());
        return GetEntryAsync<TagJson>(ApiClient.DefaultSender, URI, Token);
    }
}
