/*
 * Fetches one version of one node: the required node id and the version id are joined into that
 * node's version path, and the version include set replaces the default includes.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Alfresco;

public class VersionItemEndpoint : ItemEndpoint<VersionJson>
{
    /// <summary>
    /// select a particular node to work with
    /// </summary>
    public required string NodeId { get; init; }

    protected override ArgRequest GetIncludes()
    {
        return DefaultIncludes.Version;
    }

    protected override Task<VersionJson?> GetInternalAsync(string Id, CancellationToken Token)
    {
        var AbsoluteUri = ApiClient.Shard.ApiHost.AbsoluteUri($"{Cs.alfresco}{NodeId}{Cs.versionsSegment}{Id}", GetIncludes());

        return GetEntryAsync<VersionJson>(ApiClient.DefaultSender, AbsoluteUri, Token);
    }
}
