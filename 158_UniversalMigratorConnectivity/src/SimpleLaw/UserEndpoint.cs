/*
 * Besides the standard endpoint binding, fetches the signed-in user by POSTing an empty JSON
 * object to the current-user path and wrapping the reply in a response envelope.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw;

public class UserEndpoint : Endpoint<string, UserJson>
{
	protected override IEnumerable<string?> EndpointFragment() => new[] { SimpleLawKeys.Endpoint6 };

	public async Task<UserJson?> GetCurrentUserAsync(CancellationToken Token = default)
	{
		var Result = await GetCurrentUserResponseAsync(Token).DefaultAwait();
		return GetOrThrow(Result);
	}

	public async Task<ResponseJson<UserJson>?> GetCurrentUserResponseAsync(CancellationToken Token = default)
	{
		// The path is built from the root fragments, then the endpoint fragment, then the
		// current-user fragment, in that order.
		var Path = AbsoluteUri([.. RootFragment(), .. EndpointFragment(),
			SimpleLawKeys.GetCurrentUserFragment]);

		var Request = ApiClient.AuthenticatedBuilder.HttpPost()
			.Uri(Path).JsonContent(new object()).
			ContentType(System.Net.Mime.MediaTypeNames.Application.Json);

		var Current = await ApiClient.GetResponseAsync<UserJson>(Request, Token).DefaultAwait();
		// The reply is read directly as UserJson, so Error is never set here; a null reply gives a
		// null response.
		return Current is not null
			? new ResponseJson<UserJson> { Data = Current }
			: null;
	}
}
