/*
 * Lists contacts that are not projects by paging through the contacts URL twenty at a time with a
 * page walker, which is returned as the async sequence.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Honeybook;

public class ContactListEndpoint : GetListEndpoint<ContactJson>
{
	protected override IAsyncEnumerable<ContactJson> ListInternalAsync(CancellationToken Token)
	{
		var PageSize = 20;
		
		var Walker = new ConcurrentPageWalker<string, ContactJson>();

		Walker.PageSize = PageSize;

		Walker.GetPageAsync = async (x) =>
		{
			var Series = await GetPageAsync(x.PageSize, x.Page, x.Token);

			return new GetPageResponse<ContactJson>()
			{
				Values = Series?.Items,
			};
		};

		return Walker;
	}

	public Task<GetItemsPageResponseJson<ContactJson>> GetPageAsync(long PerPage, long Page, CancellationToken Token = default)
	{
		// The walker's page number is sent one higher, so walker page 0 requests page=1 with
		// per_page=20.
		var PageAfter = Page + 1;

		var Uri = $"{Urls.Honeybook.Get.Contacts}?is_project=false&per_page={PerPage}&page={PageAfter}";

		return GetJsonAsync<GetItemsPageResponseJson<ContactJson>>(Uri, Token);
	}
}
