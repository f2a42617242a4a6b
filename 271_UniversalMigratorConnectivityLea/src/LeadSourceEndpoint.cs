/*
 * Fetches all lead sources with one authenticated GET to the shard's API host. It deserializes the
 * body as a nullable array of LeadSourceJson, and the cancellation token flows through to the
 * request.
 */
using System.Collections.Immutable;
using System.Net.Http;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Connectivity.LeadDocket;

public class LeadSourceEndpoint : Endpoint<LeadSourceJson>, IGetAllEndpoint<LeadSourceJson>
{
	public async Task<ImmutableArray<LeadSourceJson>?> GetAllAsync(CancellationToken Token = default)
	{
		var Url = ApiClient.Shard.ApiHost.AbsoluteUri(LeadDocketConstants.Url.LeadSource);
		var Request = ApiClient.AuthenticatedBuilder.HttpGet()
			.Uri(Url);
		return await AcceptJsonAsync<ImmutableArray<LeadSourceJson>?>(ApiClient.DefaultSender, Request, Token).DefaultAwait();
	}
}
