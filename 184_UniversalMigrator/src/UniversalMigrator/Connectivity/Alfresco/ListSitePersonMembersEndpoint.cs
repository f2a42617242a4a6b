/*
 * Lists the people who are members of one site, from /sites/{SiteId}/people, using the base
 * includes plus the caller's Input. Customize sets this endpoint's SiteId on each membership
 * record it receives.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Alfresco;
public class ListSitePersonMembersEndpoint:ListEndpoint<SitePersonJson> 
{
    public required string SiteId { get; init; }

    protected override Task<ImmutableArray<SitePersonJson>?> FilterInternalAsync(ArgRequest Input, Cancel Token) 
        => this.GetListAsync<SitePersonJson>(
              this.ApiClient.DefaultSender
            , ShardExtensions.AbsoluteUri(this.ApiClient.Shard.ApiHost, "/sites/" + this.SiteId + "/people",
              [this.GetIncludes(), Input])
            , Token);
     /// <summary>
     /// Base customization runs first. The with-expression then yields a copy with SiteId replaced
     /// by this endpoint's SiteId.
     /// </summary>
     protected override SitePersonJson Customize(SitePersonJson Input) 
        =>base.Customize(Input) with
            {
                SiteId = this.SiteId
            };

}
