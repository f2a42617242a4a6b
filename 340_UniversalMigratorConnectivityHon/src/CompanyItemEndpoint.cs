/*
 * Fetches one company by appending its Id to the company URL and deserializing the JSON reply.
 */
namespace UniversalMigrator.Connectivity.Honeybook;

public class CompanyItemEndpoint : GetItemEndpoint<CompanyJson>
{
	protected override async Task<CompanyJson> GetInternalAsync(string Id, CancellationToken Token)
	{
		return await GetJsonAsync<CompanyJson>(Urls.Honeybook.Get.Company + Id, Token);
	}
}
