/*
 * Lists the tags of one node from /nodes/{NodeId}/tags. GetIncludes is not overridden here, so the
 * base includes are sent. Customize puts this endpoint's NodeId on the tag records.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Alfresco;

public class ListNodeTagsEndpoint:ListEndpoint<NodeTagJson> 
{
    public required string NodeId { get; init; } 

    protected override Task<ImmutableArray<NodeTagJson>?> FilterInternalAsync(ArgRequest Input, Cancel Token) 
        => this.GetListAsync<NodeTagJson>(
              this.ApiClient.DefaultSender
            , ShardExtensions.AbsoluteUri(this.ApiClient.Shard.ApiHost, "/nodes/" + this.NodeId + "/tags",
              [this.GetIncludes(), Input])
            , Token);

     /// <summary>
     /// Applies the base customization first. The with-expression then returns a copy whose NodeId
     /// is this endpoint's NodeId.
     /// </summary>
     protected override NodeTagJson Customize(NodeTagJson Input) 
        =>base.Customize(Input) with
            {
                NodeId = this.NodeId
            };

}
