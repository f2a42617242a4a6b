/*
 * Streams the groups of one library, building a new ConcurrentPageWalker on each enumeration with
 * the query's Threads and PageSize.
 */
using System.Collections.Generic;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.IManageWork;

public record LibraryGroupListQuery()
	: ConcurrentLibraryQuery<LibraryGroupEndpointBase>
	, IQueryList<LibraryGroupJson> {
	/// <summary>
	/// Each page request is one endpoint call for the customer and library, with the request's page
	/// filter and token.
	/// </summary>
	public IAsyncEnumerator<LibraryGroupJson> GetAsyncEnumerator(
		CancellationToken cancellationToken = default
		) =>
		new ConcurrentPageWalker<int, LibraryGroupJson> {
			Threads = Threads,
			PageSize = PageSize,
			GetPageAsync = async Request => new GetPageResponse<LibraryGroupJson> {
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
