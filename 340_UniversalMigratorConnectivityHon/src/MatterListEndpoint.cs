/*
 * Lists matters by paging through the matters URL twenty at a time with a page walker returned as
 * the async sequence. Each page's items come from the response's Data.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Honeybook;

public class MatterListEndpoint : GetListEndpoint<MatterJson>
{
	protected override IAsyncEnumerable<MatterJson> ListInternalAsync(CancellationToken Token)
	{
		var PageSize = 20;
		
		var Walker = new ConcurrentPageWalker<string, MatterJson>();

		Walker.PageSize = PageSize;

		Walker.GetPageAsync = async (x) =>
		{
			var Series = await GetPageAsync(x.PageSize, x.Page, x.Token);

			return new GetPageResponse<MatterJson>()
			{
				Values = Series?.Data,
			};
		};

		return Walker;
	}

	public Task<GetDataPageResponseJson<MatterJson>> GetPageAsync(long PerPage, long Page, CancellationToken Token = default)
	{
		// Walker page 0 is sent as page=1, and page 1 as page=2.
		var PageAfter = Page + 1;

		var Uri = $"{Urls.Honeybook.Get.Matters}?per_page={PerPage}&page={PageAfter}";

		return GetJsonAsync<GetDataPageResponseJson<MatterJson>>(Uri, Token);
	}
}
