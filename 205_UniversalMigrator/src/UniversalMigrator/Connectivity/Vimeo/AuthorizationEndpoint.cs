using System.Net.Http;
using System.Security.Authorization;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Vimeo;

/// <summary>
/// Provides methods for executing the "authorization/token" endpoints.
/// </summary>
public static class AuthorizationEndpoint
{
	/// <summary>
	/// Asynchronously requests, downloads and parses the response of the "authorization/token" endpoint.
	/// </summary>
	/// <param name="App">The <see cref="Application"/> that provided the code.</param>
	/// <param name="Code">The code sent to the application when the account authorized your application.</param>
	/// <param name="Token">The identifier of the cancellation request.</param>
	/// <remarks>
	/// You will first need to obtain an authorization code. Send the user to the authorization link generated from
	/// <see cref="AuthorizationUrl.ForApplication(Application, string)"/>. Once the user authorizes your application,
	/// they will be redirected to the redirect URI with the authorization code included as a parameter. You can then
	/// use that code to call this method to obtain the corresponding response.
	/// </remarks>
	/// <seealso href="https://developer.vimeo.com/api/authentication#getting-the-access-token"/>
	public static Task<AuthorizationResponseJson?> GetAuthorizationResponseAsync(Application? App, string Code, CancellationToken Token = default)
	{
		// The redirect URI is sent again because the token exchange must repeat the one used in
		// the authorization link; a null application leaves it null and the overload below returns
		// null.
		AuthorizationRequest Input = new()
		{
			Code = Code,
			Application_RedirectUri = App?.RedirectUri,
			Grant_Type = "authorization_code",
		};

		// All validation happens in the overload, so a null application yields a null result
		// without any request.
		return GetAuthorizationResponseAsync(App, Input, Token);
	}

	/// <summary>
	/// Asynchronously requests, downloads and parses the response of the "authorization/token" endpoint.
	/// </summary>
	/// <param name="App">The <see cref="Application"/> to authorize with.</param>
	/// <param name="Input">The request-parameters.</param>
	/// <param name="Token">The identifier of the cancellation request.</param>
	public static async Task<AuthorizationResponseJson?> GetAuthorizationResponseAsync(
		Application? App,
		AuthorizationRequest? Input,
		CancellationToken Token = default)
	{
		AuthorizationResponseJson? ret = null;

		// With either argument null no request is sent and the result is null, never an exception.
		if (App is not null && Input is not null)
		{
			// Only the non-blank request fields are sent, named after their properties.
			IDictionary<string, string> Request = Input.ToDictionary();
			// The application key and secret go in a basic authorization header, not in the
			// request body.
			string AuthorizationValue = BasicAuthorization.GetValue(App.Key, App.Secret);
			using HttpClient Client = HttpClientFactory.Create();
			IHttpRequestMessageBuilder RequestBuilder =
				HttpRequestMessageBuilders.Default
				.BasicAuthorization(AuthorizationValue)
				.HttpPost()
				.Uri(Uris.Https + App.Shard.ApiHost + Paths.Tokens)
				.JsonContent(Request);
			// The status code is not checked, so an error body is parsed like a normal response
			// and may give a record with null fields.
			string ResponseJson = await (await Client.SendAsync(RequestBuilder, Token)).Content.ReadAsStringAsync(Token);
			ret = ConfiguredJsonSerializers.Default.Deserialize<AuthorizationResponseJson>(ResponseJson);
		}

		return ret;
	}
}
