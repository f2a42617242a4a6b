/*
 * Fetches all practice areas with one authenticated GET to the shard's API host and returns the
 * parsed JSON array, typed nullable.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeadDocket;

public class PracticeAreaEndpoint : Endpoint<PracticeAreaJson>, IGetAllEndpoint<PracticeAreaJson>
{
  public async Task<ImmutableArray<PracticeAreaJson>?> GetAllAsync(CancellationToken Token = default)
  {
    // Same includeUser=true pair as the office endpoint, on the practice-type path.
    var Absolute = this.ApiClient.Shard.ApiHost.AbsoluteUri("practice-type/add-data", new []{("includeUser", "true")});
    var Builder = this.ApiClient.AuthenticatedBuilder.HttpGet().Uri(Absolute);

    return await this.AcceptJsonAsync<ImmutableArray<PracticeAreaJson>?>(this.ApiClient.DefaultSender, Builder,  Token).DefaultAwait();
  }
}
