/*
 * Adds GetAllAsync to four Microsoft Graph request builders so each can be read as an async
 * stream. Every request goes through InvokeAsync with the caller's token. The list item and
 * version builders make one call and yield at most one element. The drives builders yield each
 * page as it arrives and follow OdataNextLink until no link remains.
 */
using System.Runtime.CompilerServices;
using Microsoft.Graph.Models;

namespace UniversalMigrator.Connectivity.Graph;

public static partial class GraphServiceClientExtensions
{
	extension(Microsoft.Graph.Drives.Item.Items.Item.ListItem.ListItemRequestBuilder This)
	{
		public async IAsyncEnumerable<ListItem> GetAllAsync(CancellationToken Token)
		{
			// A null result gives an empty stream instead of an error.
			if (await InvokeAsync(x => This.GetAsync(Request => Request.QueryParameters.Select = QueryParameters.SelectAllProperties(), x), Token).DefaultAwait() is { } one)
				yield return one;
		}
	}

	extension(Microsoft.Graph.Drives.Item.Items.Item.Versions.Item.DriveItemVersionItemRequestBuilder This)
	{
		public async IAsyncEnumerable<DriveItemVersion> GetAllAsync(CancellationToken Token)
		{
			if (await InvokeAsync(x => This.GetAsync(null, x), Token) is { } one)
				yield return one;
		}
	}

	extension(Microsoft.Graph.Users.Item.Drives.DrivesRequestBuilder This)
	{
		public async IAsyncEnumerable<Drive> GetAllAsync(CancellationToken Token)
		{
			// With Select set to null, no $select is sent, so the service returns its default
			// drive properties.
			var response = await InvokeAsync(x => This.GetAsync(Request => Request.QueryParameters.Select = null, x), Token).DefaultAwait();

			foreach (var item in response?.Value.EmptyIfNull() ?? []) {
				yield return item;
			}

			// With three pages, page one is yielded above, then the loop fetches pages two and
			// three and stops when page three has no link.
			string? Next = response?.OdataNextLink;
			while (Next is not null && Next.IsNotBlank()) {
				// The next link is a full URL, so a builder made from it with the same request
				// adapter sends it unchanged.
				var nextPage = new Microsoft.Graph.Drives.DrivesRequestBuilder(Next, This.GetRequestAdapter());
				response = await InvokeAsync(x => nextPage.GetAsync(Request => Request.QueryParameters.Select = null, x), Token).DefaultAwait();
				foreach (var item in response?.Value.EmptyIfNull() ?? []) {
					yield return item;
				}
				Next = response?.OdataNextLink;
			}
		}
	}

	extension(Microsoft.Graph.Groups.Item.Drives.DrivesRequestBuilder This)
	{
		public async IAsyncEnumerable<Drive> GetAllAsync(CancellationToken Token)
		{
			var response = await InvokeAsync(x => This.GetAsync(Request => Request.QueryParameters.Select = null, x), Token).DefaultAwait();

			foreach (var item in response?.Value.EmptyIfNull() ?? []) {
				yield return item;
			}

			// This paging works the same way as for user drives.
			string? Next = response?.OdataNextLink;
			while (Next is not null && Next.IsNotBlank()) {
				var nextPage = new Microsoft.Graph.Drives.DrivesRequestBuilder(Next, This.GetRequestAdapter());
				response = await InvokeAsync(x => nextPage.GetAsync(Request => Request.QueryParameters.Select = null, x), Token).DefaultAwait();
				foreach (var item in response?.Value.EmptyIfNull() ?? []) {
					yield return item;
				}
				Next = response?.OdataNextLink;
			}
		}
	}
}
