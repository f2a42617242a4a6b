/*
 * Fetches every office in one authenticated GET and returns them as a nullable immutable array
 * parsed from the JSON reply.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeadDocket;

public class OfficeEndpoint : Endpoint<OfficeJson>, IGetAllEndpoint<OfficeJson>
{
  public async Task<ImmutableArray<OfficeJson>?> GetAllAsync(CancellationToken Token = default)
  {
    // Asks for includeUser=true on the office add-data path of the shard's API host.
    var Absolute = this.ApiClient.Shard.ApiHost.AbsoluteUri("office/add-data", new []{("includeUser", "true")});
    var Builder = this.ApiClient.AuthenticatedBuilder.HttpGet().Uri(Absolute);

    return await this.AcceptJsonAsync<ImmutableArray<OfficeJson>?>(this.ApiClient.DefaultSender, Builder,  Token).DefaultAwait();
  }
}
