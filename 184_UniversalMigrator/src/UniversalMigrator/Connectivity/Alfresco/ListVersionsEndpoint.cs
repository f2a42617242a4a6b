/*
 * Lists the versions of the node named by the required NodeId, replacing the default includes with
 * the version set and sending them together with the caller's list arguments in the query.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Alfresco;

public class ListVersionsEndpoint : ListEndpoint<VersionJson>
{
    /// <summary>
    /// select a particular node to work with
    /// </summary>
    public required string NodeId { get; init; }

    protected override ArgRequest GetIncludes()
    {
        return DefaultIncludes.Version;
    }

    protected override Task<ImmutableArray<VersionJson>?> FilterInternalAsync(ArgRequest Input, CancellationToken Token)
    {
        var AbsoluteUri = ApiClient.Shard.ApiHost.AbsoluteUri($"{Cs.alfresco}{NodeId}{Cs.versionsSuffix}", [GetIncludes(), Input]);

        return GetListAsync<VersionJson>(ApiClient.DefaultSender, AbsoluteUri, Token);
    }
}
