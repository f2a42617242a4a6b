/*
 * Supplies the concrete group paging and single-group reads required by the abstract base, plus
 * creation. AddAsync posts the new group and discards the insert response. It then reads the group
 * back through the base's Item query, so the caller gets the server's view of it.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.IManageWork;

public class LibraryGroupEndpoint : LibraryGroupEndpointBase
{
	public override Task<System.Collections.Immutable.ImmutableArray<LibraryGroupJson>> GetPageAsync(long CustomerId, string Library, SkipFilter Filter, CancellationToken Token)
	{
		var data = new (string, string)[]
		{
				(ArgRequests.OFFSET, ArgRequests.GetOffset(Filter.Skip)),
				(ArgRequests.LIMIT, ArgRequests.GetLimit(Filter.Take)),
				(ArgRequests.TOTAL, Total(Filter.Skip))
		};
		return GetListAsync<LibraryGroupJson>(ApiClient.DefaultSender, WorkOrWebUri($"{c.customers}/{CustomerId}/{c.libraries}/{Library}/{c.groups}", data), Token);
	}

	public override Task<ResponseJson<LibraryGroupJson>?> GetResponseItemAsync(LibraryGroupItemQuery Input, CancellationToken Token)
#pragma warning disable CA2012 // Use ValueTasks correctly.
		=> GetResponseItemAsync<LibraryGroupJson>(ApiClient.DefaultSender, WorkOrWebUri($"{c.customers}/{Input.CustomerId}/{c.libraries}/{Input.Library}/{c.groups}/{Input.Id}"), Token);
#pragma warning restore CA2012 // Use ValueTasks correctly.

	public async Task<LibraryGroupJson?> AddAsync(long CustomerId, string Library, AddLibraryGroupCommand Content, CancellationToken Token = default)
	{
		var url = WorkOrWebUri($"{c.customers}/{CustomerId}/{c.libraries}/{Library}/{c.groups}");
		await InsertAsync<ResponseJson>(ApiClient.DefaultSender, url, Content, Token).DefaultAwait().Ignore();
		// This makes two round trips. The item is looked up by the id the caller supplied, not by
		// one returned from the insert, and a null Content.Id.Value falls back to x.emptyString.
		var data = Item(CustomerId, Library, Content.Id.Value ?? x.emptyString);
		return await data.GetItemAsync(Token).DefaultAwait();
	}
}
