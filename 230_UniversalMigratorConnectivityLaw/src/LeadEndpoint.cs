/*
 * Gets one page of lead search results and runs each through the matter base's CustomizeItem.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public class LeadEndpoint
	: MatterEndpointBase<LeadJson>
{
	public override async Task<ImmutableArray<LeadJson>?> GetPageAsync(SearchRequestJson Request, CancellationToken Token = default) => Endpoint.Customize(await GetPageAsync($@"/v1/leads/search", default(UriParamBuilder), Request, Token), CustomizeItem);
}
