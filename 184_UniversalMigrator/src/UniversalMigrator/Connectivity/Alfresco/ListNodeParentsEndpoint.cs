/*
 * Lists the parents of the node given by NodeId. It builds the request the same way as the
 * children listing, using the parents segment of the path.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Alfresco;

public class ListNodeParentsEndpoint:ListEndpoint<NodeJson> 
{
    public required string NodeId { get; init; }

    protected override ArgRequest GetIncludes() 
        => DefaultIncludes.Node;
    
    /// <summary>
    /// The node default includes come first in the argument list, followed by the caller's Input,
    /// for /nodes/{NodeId}/parents.
    /// </summary>
    protected override Task<ImmutableArray<NodeJson>?> FilterInternalAsync(ArgRequest Input, Cancel Token) 
        => this.GetListAsync<NodeJson>(
              this.ApiClient.DefaultSender
            , ShardExtensions.AbsoluteUri(this.ApiClient.Shard.ApiHost, "/nodes/" + this.NodeId + "/parents",
              [this.GetIncludes(), Input])
            , Token);

     
}
