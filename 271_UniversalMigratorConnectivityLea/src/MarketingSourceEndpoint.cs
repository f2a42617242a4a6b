/*
 * Fetches all marketing sources with one authenticated GET and returns the body as a nullable
 * array of MarketingSourceJson.
 */
using System.Collections.Immutable;
using System.Net.Http;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Connectivity.LeadDocket;

public class MarketingSourceEndpoint : Endpoint<MarketingSourceJson>, IGetAllEndpoint<MarketingSourceJson>
{
	public async Task<ImmutableArray<MarketingSourceJson>?> GetAllAsync(CancellationToken Token = default)
	{
		// Unlike the lead role and lead source calls, this one adds a single query pair built from
		// the Fields key and the Id value.
		var Url = ApiClient.Shard.ApiHost.AbsoluteUri(LeadDocketConstants.Url.MarketingSource, new[] {(LeadDocketConstants.Url.QueryKey.Fields, LeadDocketConstants.Url.QueryValue.Id)});
		var Request = ApiClient.AuthenticatedBuilder.HttpGet()
			.Uri(Url);
		return await AcceptJsonAsync<ImmutableArray<MarketingSourceJson>?>(ApiClient.DefaultSender, Request, Token).DefaultAwait();
	}
}
