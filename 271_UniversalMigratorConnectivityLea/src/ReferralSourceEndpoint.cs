/*
 * Fetches referral sources with one authenticated GET, returning the JSON array as a nullable
 * ImmutableArray.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeadDocket;

public class ReferralSourceEndpoint : Endpoint<ReferralSourceJson>, IGetAllEndpoint<ReferralSourceJson>
{
  public async Task<ImmutableArray<ReferralSourceJson>?> GetAllAsync(CancellationToken Token = default)
  {
    // The flag rides inside the relative path string, with no value, instead of as a name/value
    // pair.
    var Absolute = this.ApiClient.Shard.ApiHost.AbsoluteUri("user/user?includeReferralSources");
    var Builder = this.ApiClient.AuthenticatedBuilder.HttpGet().Uri(Absolute);

    return await this.AcceptJsonAsync<ImmutableArray<ReferralSourceJson>?>(this.ApiClient.DefaultSender, Builder,  Token).DefaultAwait();
  }
}
