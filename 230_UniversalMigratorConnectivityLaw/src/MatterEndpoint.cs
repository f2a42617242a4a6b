/*
 * Gets one page of matter search results, passing each item through CustomizeItem to fill its
 * parsed description.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public class MatterEndpoint
	: MatterEndpointBase<MatterJson>
{
	public override async Task<ImmutableArray<MatterJson>?> GetPageAsync(SearchRequestJson Request, CancellationToken Token = default) => Endpoint.Customize(await GetPageAsync($@"/v1/matters/search", default(UriParamBuilder), Request, Token), CustomizeItem);
}
