/*
 * Lists organizations from the org list path with a single request, decoding the reply as a list
 * of OrganizationJson.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Tallerel;

public class OrganizationEndpoint : Endpoint
{
	public Task<ImmutableArray<OrganizationJson>> ListAsync(CancellationToken Token = default)
		=> GetDataListAsync<OrganizationJson>("/fv-app/v2/orgs/list", Token);
}
