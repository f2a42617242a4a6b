/*
 * Streams the document types of one library, building a new ConcurrentPageWalker on each
 * enumeration with the query's Threads and PageSize.
 */
using System.Collections.Generic;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.IManageWork;

public record DocumentTypeListQuery() : ConcurrentLibraryQuery<DocumentTypeEndpoint>
	, IQueryList<DocumentTypeJson>
{
	public IAsyncEnumerator<DocumentTypeJson> GetAsyncEnumerator(
		CancellationToken cancellationToken = default
		) =>
		new ConcurrentPageWalker<int, DocumentTypeJson> {
			Threads = Threads,
			PageSize = PageSize,
			GetPageAsync = async Request => new GetPageResponse<DocumentTypeJson> {
				Values =
					await Endpoint.GetPageAsync(
						CustomerId, Library,
						Request.ToPageFilter(),
						Request.Token)
			}
		}
		.AsItems(cancellationToken)
		.GetAsyncEnumerator(cancellationToken);
}
