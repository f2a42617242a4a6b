/*
 * Lists a library's document categories from DocumentCategory1Endpoint by having a concurrent page
 * walker fetch pages and flatten them into one async stream.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.IManageWork
{
	public record DocumentCategory1ListQuery : ConcurrentLibraryQuery<DocumentCategory1Endpoint>, IQueryList<DocumentCategoryJson>
	{
		public IAsyncEnumerator<DocumentCategoryJson> GetAsyncEnumerator(CancellationToken cancellationToken = default)
		{
			var walker = new ConcurrentPageWalker<string, DocumentCategoryJson>
			{
				Threads = Threads,
				PageSize = PageSize,
				GetPageAsync = async Request =>
				{
					var request = Request.ToPageFilter();
					
					// Each page is fetched with the customer id, the library and the walker's page
					// filter, and is cancelled through the token that arrives with each page
					// request.
					var documentCategory1s = await Endpoint.GetPageAsync(CustomerId, Library, request, Request.Token);

					return new()
					{
						Values = documentCategory1s
					};
				},
			};

			return walker.AsItems(cancellationToken)
				.GetAsyncEnumerator(cancellationToken);
		}
	}
}
