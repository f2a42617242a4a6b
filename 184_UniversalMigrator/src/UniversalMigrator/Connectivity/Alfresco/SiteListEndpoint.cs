/*
 * Lists sites from the sites path, sending the default includes together with the caller's
 * arguments and reading back the list.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Alfresco;

public class SiteListEndpoint : ListEndpoint<SiteJson>
{
    protected override Task<ImmutableArray<SiteJson>?> FilterInternalAsync(ArgRequest Input, CancellationToken Token)
    {
        string URI = ApiClient.Shard.ApiHost.AbsoluteUri(Cs.api.v1.sites, [GetIncludes(), Input]);
        return GetListAsync<SiteJson>(ApiClient.DefaultSender, URI, Token);
    }
}
