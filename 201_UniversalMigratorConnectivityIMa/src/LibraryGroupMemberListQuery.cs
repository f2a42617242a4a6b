/*
 * Streams the members of one library group as users, paging the member endpoint through a
 * ConcurrentPageWalker built on each enumeration.
 */
using System.Collections.Generic;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.IManageWork;

public record LibraryGroupMemberListQuery()
	: ConcurrentLibraryQuery<LibraryGroupMemberEndpoint>
	, IQueryList<LibraryUserJson> {
	/// <summary>
	/// Group whose members are listed; it is passed with customer and library on every page
	/// request.
	/// </summary>
	public required string Group { get; init; }
	public IAsyncEnumerator<LibraryUserJson> GetAsyncEnumerator(
		CancellationToken cancellationToken = default
		) =>
		new ConcurrentPageWalker<int, LibraryUserJson> {
			Threads = Threads,
			PageSize = PageSize,
			GetPageAsync = async Request => new GetPageResponse<LibraryUserJson> {
				Values =
					await Endpoint.GetPageAsync(
						CustomerId, Library, Group,
						Request.ToPageFilter(),
						Request.Token)
			}
		}
		.AsItems(cancellationToken)
		.GetAsyncEnumerator(cancellationToken);
}
