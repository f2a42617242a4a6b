/*
 * Streams the users of one library, optionally narrowed by the Roles flag, merging endpoint
 * results for each flag into every page.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json.Serialization.Metadata;

namespace UniversalMigrator.Connectivity.IManageWork;

public record LibraryUserListQuery()
	: ConcurrentLibraryQuery<LibraryUserEndpointBase>
	, IQueryList<LibraryUserJson> {
	public bool? Roles { get; init; }
	public IAsyncEnumerator<LibraryUserJson> GetAsyncEnumerator(
		CancellationToken cancellationToken = default
		) =>
		new ConcurrentPageWalker<int, LibraryUserJson> {
			Threads = Threads,
			PageSize = PageSize,
			GetPageAsync = async Request => {
				// When Roles is null both flag values are queried, so each page request makes two
				// endpoint calls with the same page filter, true first.
				var RolesValues
					= (Roles is null)
					? [true, false]
					: new[] { Roles.Value };

					List<LibraryUserJson> Values = [];
					foreach (var RolesValue in RolesValues) {
				var PageValue = await Endpoint.GetPageAsync(
					CustomerId, Library,
					Request.ToPageFilter(),
					RolesValue,
					Request.Token);
						Values.AddRange(PageValue);
					}

				// Example: 10 results for true and 7 for false give one page of 17 values.
				return new GetPageResponse<LibraryUserJson> {
					Values = [..Values]
				};
			}
		}
		.AsItems(cancellationToken)
		.GetAsyncEnumerator(cancellationToken);
}
