/*
 * Fetches a single person from /people/{Id} with the base includes. Passing PersonJsonIds.Current
 * gives the path /people/-me-.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

public class PersonItemEndpoint:ItemEndpoint<PersonJson>
{
     protected override Task<PersonJson> GetInternalAsync(string Id, Cancel Token) 
        => this.GetEntryAsync<PersonJson>(this.ApiClient.DefaultSender
            , ShardExtensions.AbsoluteUri(this.ApiClient.Shard.ApiHost, "/people/" + Id, [this.GetIncludes()])
            , Token);


}
