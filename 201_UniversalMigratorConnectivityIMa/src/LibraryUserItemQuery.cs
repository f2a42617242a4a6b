/*
 * Fetches one library user as a JSON response; the query passes itself to the endpoint.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.IManageWork;

public record LibraryUserItemQuery()
	: LibraryItemQuery<LibraryUserEndpointBase>
	, IQueryItem<LibraryUserJson> {
	public Task<ResponseJson<LibraryUserJson>> InvokeAsync(
		CancellationToken Token)
		=> Endpoint.GetResponseItemAsync(this, Token);
}
