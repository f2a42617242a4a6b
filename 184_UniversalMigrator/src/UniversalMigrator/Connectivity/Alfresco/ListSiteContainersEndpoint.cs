/*
 * Lists the containers of one site from /sites/{SiteId}/containers, using the base includes plus
 * the caller's Input. Customize writes this endpoint's SiteId onto the container records.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Alfresco;

public class ListSiteContainersEndpoint:ListEndpoint<SiteContainerJson> 
{
    public required string SiteId { get; init; }

    protected override Task<ImmutableArray<SiteContainerJson>?> FilterInternalAsync(ArgRequest Input, Cancel Token) 
        => this.GetListAsync<SiteContainerJson>(
              this.ApiClient.DefaultSender
            , ShardExtensions.AbsoluteUri(this.ApiClient.Shard.ApiHost, "/sites/" + this.SiteId + "/containers",
              [this.GetIncludes(), Input])
            , Token);

     /// <summary>
     /// Runs the base customization, then returns a copy through with whose SiteId is the SiteId
     /// this endpoint was built with.
     /// </summary>
     protected override SiteContainerJson Customize(SiteContainerJson Input) 
        =>base.Customize(Input) with
            {
                SiteId = this.SiteId
            };
}
