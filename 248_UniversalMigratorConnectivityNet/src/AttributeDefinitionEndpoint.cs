/*
 * Calls the repository attribute-definition API. ListAsync sends an authenticated GET to the
 * shard's API host, and AddAsync POSTs a definition as JSON. The string overload of ListAsync only
 * wraps the id in a list request.
 */
using System.Net.Http.Json;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.NetDocuments;

public class AttributeDefinitionEndpoint(ApiClient Client):
	Endpoint(Client)
{
	public
		Task<ImmutableArray<AttributeDefinitionJson>>
		ListAsync(
			string RepositoryId,
			CancellationToken Token = default)
	{
		return
			ListAsync(
				new AttributeDefinitionListRequest() { RepositoryId = RepositoryId },
				Token);
	}

	public
		async
		Task<ImmutableArray<AttributeDefinitionJson>>
		ListAsync(
			AttributeDefinitionListRequest Request,
			CancellationToken Token = default)
	{
		// GET /v1/repositories/{repositoryId}/profile/attributedefinition
		var Url =
			ApiClient
				.Application
				.Shard
				.ApiHost
				.AbsoluteUri(("/v1/repositories/" + Request.RepositoryId + "/profile/attributedefinition"));

		var msg =
			ApiClient
				.AuthenticatedBuilder
				.HttpGet()
				.Uri(Url);

		var ret =
			await
				ApiClient
					.AcceptJsonAsync<ImmutableArray<AttributeDefinitionJson>?>(
						ApiClient.DefaultSender,
						msg,
						Token);

		// When the response deserializes to null, callers get an empty array rather than null.
		return
			ret
			?? [];
	}

	public async Task<AttributeDefinitionJson> AddAsync(AttributeDefinitionAddRequest Request, CancellationToken Token = default)
	{
		var Url = ApiClient.Application.Shard.ApiHost.AbsoluteUri($"/v1/repositories/{Request.RepositoryId}/profile/attributedefinition");

		var Body = Request.Data;

		var msg = ApiClient.AuthenticatedBuilder.HttpPost().Uri(Url).JsonContent(Body);

		// Unlike ListAsync, a null response here is not replaced; ThrowIfNullAsync turns it into
		// an exception.
		return
			await ApiClient
				.AcceptJsonAsync<AttributeDefinitionJson>(ApiClient.DefaultSender, msg, Token)
				.ThrowIfNullAsync();
	}
}
