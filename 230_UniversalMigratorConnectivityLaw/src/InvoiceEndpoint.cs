/*
 * Gets one page of invoice search results for a request, with string ids and no extra URI
 * parameters.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public class InvoiceEndpoint
	: SearchEndpoint<string, InvoiceJson>
{
	public override async Task<ImmutableArray<InvoiceJson>?> GetPageAsync(SearchRequestJson Request, CancellationToken Token = default) => await GetPageAsync($@"/v1/invoices/search", default(UriParamBuilder), Request, Token);
}
