/*
 * Searches contacts page by page through the shared search walker keyed by long, and fetches
 * single contacts by id.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public class ContactEndpoint
	: SearchEndpoint<long, ContactJson>
{
	protected static ContactJson CustomizeItem(ContactJson Input)
		=> Input;

	public override async Task<ImmutableArray<ContactJson>?> GetPageAsync(SearchRequestJson Request, CancellationToken Token = default)
	{
		var R = await GetPageAsync("/api/integration/v6.3/contact/search", null, Request, Token);
		// Customize turns a null page into an empty array, so this endpoint never returns null.
		return Customize(R, CustomizeItem);
	}

	public async Task<ContactJson?> GetAsync(string Id, CancellationToken Token = default)
	{
		var R =await GetJsonAsync<ContactJson>("/api/integration/v6.3/contact/get/" + Id, Token);
		return CustomizeItem(R);
	}
}
