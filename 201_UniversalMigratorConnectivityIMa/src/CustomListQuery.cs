/*
 * Streams the entries of one custom list, chosen by the required CustomIndex, through a concurrent
 * page walker that fetches pages from the custom endpoint and flattens them.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.IManageWork
{
	public record CustomListQuery : ConcurrentLibraryQuery<CustomEndpoint>, IQueryList<CustomJson>
	{
		public required int CustomIndex { get; init; }
		
		public string? ParentId { get; init; }
		
		public string? Alias { get; init; }

		public IAsyncEnumerator<CustomJson> GetAsyncEnumerator(CancellationToken cancellationToken = default)
		{
			var walker = new ConcurrentPageWalker<string, CustomJson>
			{
				Threads = Threads,
				PageSize = PageSize,
				GetPageAsync = async Request =>
				{
					var request = Request.ToPageFilter();
					
					// The query itself is passed to the endpoint, so the endpoint can read
					// CustomIndex, ParentId and Alias alongside the library settings and the page
					// filter.
					var customs = await Endpoint.GetPageAsync(this, request, Request.Token);

					return new()
					{
						Values = customs
					};
				},
			};

			return walker.AsItems(cancellationToken)
				.GetAsyncEnumerator(cancellationToken);
		}
	}
}
