/*
 * Reads users from the API. GetMeAsync fetches the caller's record from the "me" path,
 * GetCurrentUserAsync reduces it to a UserJson, and GetAllAsync lists all users. Each Async method
 * wraps a Response method that builds an authenticated GET against the shard's API host and
 * returns the full response.
 */
namespace UniversalMigrator.Connectivity.LexWorkplace;

using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json;

public partial class UserEndpoint : Endpoint<UserJson>, IGetAllEndpoint<UserJson>
{
	public Task<MeJson> GetMeAsync(CancellationToken Token = default)
	{
		return GetMeResponseAsync(Token)
			.AsDataAsync();
	}
	
	public async Task<ItemResponseJson<MeJson>> GetMeResponseAsync(CancellationToken Token = default)
	{
		string
			URL = ApiClient.Shard.ApiHost.AbsoluteUri("me");

		IHttpRequestMessageBuilder
			Request = ApiClient.AuthenticatedBuilder
				.HttpGet()
				.Uri(URL);

		return await AcceptItemResponseAsync<MeJson>(
			Sender: ApiClient.DefaultSender,
			Request: Request,
			Token: Token).DefaultAwait();
	}

	public async Task<UserJson?> GetCurrentUserAsync(CancellationToken Token = default)
	{
		MeJson?
			Me = await GetMeAsync(Token).DefaultAwait();

		// Only the first entry is used, so a null Me, a null list or an empty list all give null.
		MeJsonUser?
			User = Me?.User?.FirstOrDefault();

		if (User is null)
			return null;

		// DisplayName goes into Name, which UserJson maps to the JSON field displayName.
		return
			new ()
			{
				Id = User.Id,
				Type = User.Type,
				Name = User.DisplayName
			};
	}

	public Task<ImmutableArray<UserJson>?> GetAllAsync(CancellationToken Token)
	{
		return GetAllResponseAsync(Token)
			.AsDataAsync();
	}
	
	public async Task<ListResponseJson<UserJson>> GetAllResponseAsync(CancellationToken Token)
	{
		string
			URL = ApiClient.Shard.ApiHost.AbsoluteUri("user");

		IHttpRequestMessageBuilder
			Request = ApiClient.AuthenticatedBuilder
				.HttpGet()
				.Uri(URL);

		return await AcceptListResponseAsync<UserJson>(
			Sender: ApiClient.DefaultSender,
			Request: Request,
			Token: Token).DefaultAwait();
	}

}
