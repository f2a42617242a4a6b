/*
 * Fetches a single node by Id from /nodes/{Id} with the node default includes. Unlike the list
 * endpoints, it adds no caller arguments to the query.
 */
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Alfresco;

public class NodeItemEndpoint:ItemEndpoint<NodeJson>
{
    protected override ArgRequest GetIncludes() 
        => DefaultIncludes.Node;


     protected override Task<NodeJson> GetInternalAsync(string Id, Cancel Token) 
        => this.GetEntryAsync<NodeJson>(this.ApiClient.DefaultSender
            , ShardExtensions.AbsoluteUri(this.ApiClient.Shard.ApiHost, "/nodes/" + Id, [this.GetIncludes()])
            , Token);

     
}
