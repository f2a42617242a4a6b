/*
 * Streams document file summaries by following server cursors one page at a time with a linear
 * cursor walker, without the thread count the concurrent queries pass; Criteria narrows the
 * results and defaults to an empty request.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.IManageWork
{
	public record DocumentFileCursorQuery : LibraryListQuery<DocumentFileEndpoint>, IQueryList<DocumentFileSummaryJson>
	{
		public ArgRequest Criteria { get; init; } = ArgRequests.Empty;

		public IAsyncEnumerator<DocumentFileSummaryJson> GetAsyncEnumerator(CancellationToken cancellationToken = default)
		{
			var walker = new LinearCursorWalker<string, DocumentFileSummaryJson>
			{
				PageSize = PageSize,
				GetPageAsync = async Request =>
				{
					// Each request combines the walker's current cursor, the page size and
					// Criteria into one argument request.
					var request = ArgRequests.Aggregate(ArgRequests.PageViaCursor(Request.Page), ArgRequests.Take(Request.PageSize), Criteria);

					var results = await Endpoint.GetPageAsync(CustomerId, Library, request, Request.Token);

					return new()
					{
						Next = results?.Cursor,
						Values = results?.Data
					};
				},
			};

			return walker.AsItems(cancellationToken)
				.GetAsyncEnumerator(cancellationToken);
		}
	}
}
