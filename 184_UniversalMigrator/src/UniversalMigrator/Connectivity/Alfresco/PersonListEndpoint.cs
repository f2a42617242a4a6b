/*
 * Lists people from /people. It combines the base includes with the caller's Input arguments into
 * one request sent through the client's default sender.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Alfresco;

public class PersonListEndpoint:ListEndpoint<PersonJson>
{
    protected override Task<ImmutableArray<PersonJson>?> FilterInternalAsync(ArgRequest Input, Cancel Token) 
        => this.GetListAsync<PersonJson>(this.ApiClient.DefaultSender, 
            ShardExtensions.AbsoluteUri(this.ApiClient.Shard.ApiHost, "/people",
              [this.GetIncludes(), Input])
            , Token)  ;
    

}
