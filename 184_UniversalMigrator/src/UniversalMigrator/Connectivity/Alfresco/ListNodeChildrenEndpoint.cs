/*
 * Lists the children of one node. The path /nodes/{NodeId}/children goes on the shard's API host,
 * and the node default includes are combined with the caller's Input arguments before fetching
 * through the client's default sender.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Alfresco;

public class ListNodeChildrenEndpoint:ListEndpoint<NodeJson>
{
    public required string NodeId { get; init; }

    protected override ArgRequest GetIncludes() 
        => DefaultIncludes.Node;
    protected override Task<ImmutableArray<NodeJson>?> FilterInternalAsync(ArgRequest Input, Cancel Token) 
        => this.GetListAsync<NodeJson>(
              this.ApiClient.DefaultSender
            , ShardExtensions.AbsoluteUri(this.ApiClient.Shard.ApiHost, "/nodes/" + this.NodeId + "/children",
              [this.GetIncludes(), Input])
            , Token);

}
