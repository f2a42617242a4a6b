/*
 * Lists the document categories under ParentClass, which must be set, by having a concurrent page
 * walker fetch pages from DocumentCategory2Endpoint and stream them one item at a time.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.IManageWork
{
	public record DocumentCategory2ListQuery : ConcurrentLibraryQuery<DocumentCategory2Endpoint>, IQueryList<DocumentCategoryJson>
	{
		public required string ParentClass { get; init; }

		public IAsyncEnumerator<DocumentCategoryJson> GetAsyncEnumerator(CancellationToken cancellationToken = default)
		{
			var walker = new ConcurrentPageWalker<string, DocumentCategoryJson>
			{
				Threads = Threads,
				PageSize = PageSize,
				GetPageAsync = async Request =>
				{
					var request = Request.ToPageFilter();
					
					// ParentClass is the only argument that sets this call apart from the
					// DocumentCategory1 listing.
					var documentCategory2s = await Endpoint.GetPageAsync(CustomerId, Library, ParentClass, request, Request.Token);

					return new()
					{
						Values = documentCategory2s
					};
				},
			};

			return walker.AsItems(cancellationToken)
				.GetAsyncEnumerator(cancellationToken);
		}
	}	
}
