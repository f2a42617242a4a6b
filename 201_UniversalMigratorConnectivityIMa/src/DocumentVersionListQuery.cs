/*
 * Streams the file summaries of one document's versions by paging the version endpoint through a
 * ConcurrentPageWalker built on each enumeration.
 */
using System.Collections.Generic;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.IManageWork;

public record DocumentVersionListQuery() : ConcurrentLibraryQuery<DocumentVersionEndpoint>
, IQueryList<DocumentFileSummaryJson>
{
	/// <summary>
	/// Document id sent with every page request, after customer and library.
	/// </summary>
	public required string Id { get; init; }
	/// <summary>
	/// Unlike the other list queries shown, this walker sets SearchNextPageWhen, here to
	/// NeverToSearch.
	/// </summary>
	public IAsyncEnumerator<DocumentFileSummaryJson> GetAsyncEnumerator(
		CancellationToken cancellationToken = default
		) =>
		new ConcurrentPageWalker<int, DocumentFileSummaryJson> {
			SearchNextPageWhen = SearchNextPageWhen.NeverToSearch,
			Threads = Threads,
			PageSize = PageSize,
			GetPageAsync = async Request => new() {
				Values = await Endpoint.GetPageAsync(
					CustomerId, Library, Id,
					Request.ToPageFilter(),
					Request.Token)
			}
		}
		.AsItems(cancellationToken)
		.GetAsyncEnumerator(cancellationToken);
}
