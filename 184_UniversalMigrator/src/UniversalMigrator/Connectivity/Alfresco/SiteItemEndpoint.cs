/*
 * Fetches one site by appending its id to the sites prefix, adds the default includes, and reads
 * the single entry back.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Alfresco;

public class SiteItemEndpoint : ItemEndpoint<SiteJson>
{
    protected override Task<SiteJson?> GetInternalAsync(string Id, CancellationToken Token)
    {
        var URI = ApiClient.Shard.ApiHost.AbsoluteUri($"{Cs.api.v1.sitesPrefix}{Id}", GetIncludes());

        return GetEntryAsync<SiteJson>(ApiClient.DefaultSender, URI, Token);
    }
}
