/*
 * Fetches the relationship record for one project with a single GET request, decoding the response
 * as one MatterRelationshipJson item.
 */
using System.Net.Http;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Tallerel;

public class MatterRelationshipEndpoint : Endpoint
{
	public async Task<MatterRelationshipJson> GetAsync(long ProjectId, CancellationToken Token = default)
	{
		string uri = AbsoluteUri($"/core/projects/{ProjectId}/Relationships/{ProjectId}");

		// The request is a plain GET to the absolute URI, with no body.
		IHttpRequestMessageBuilder request = ApiClient.Builder
			.HttpGet()
			.Uri(uri);

		return await GetDataItemAsync<MatterRelationshipJson>(request, Token).DefaultAwait();
	}
}
