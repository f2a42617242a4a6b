/*
 * Fetches all lead roles with one authenticated GET to the shard's API host. It deserializes the
 * body as a nullable array of LeadRoleJson and passes the caller's cancellation token through.
 */
using System.Collections.Immutable;
using System.Net.Http;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Connectivity.LeadDocket;

public class LeadRoleEndpoint : Endpoint<LeadRoleJson>, IGetAllEndpoint<LeadRoleJson>
{
	public async Task<ImmutableArray<LeadRoleJson>?> GetAllAsync(CancellationToken Token = default)
	{
		var Url = ApiClient.Shard.ApiHost.AbsoluteUri(LeadDocketConstants.Url.LeadRole);
		var Request = ApiClient.AuthenticatedBuilder.HttpGet()
			.Uri(Url);
		return await AcceptJsonAsync<ImmutableArray<LeadRoleJson>?>(ApiClient.DefaultSender, Request, Token).DefaultAwait();
	}
}
