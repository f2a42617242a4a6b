/*
 * Fetches a single library group as a JSON response; the query passes itself to the endpoint,
 * which gets all of its properties.
 */
using System.Net.Http;
using System.Text.Json.Serialization.Metadata;

namespace UniversalMigrator.Connectivity.IManageWork;

public record LibraryGroupItemQuery()
	: LibraryItemQuery<LibraryGroupEndpointBase>
	, IQueryItem<LibraryGroupJson> {
	public Task<ResponseJson<LibraryGroupJson>> InvokeAsync(
		CancellationToken Token)
		=> Endpoint.GetResponseItemAsync(this, Token);
}
