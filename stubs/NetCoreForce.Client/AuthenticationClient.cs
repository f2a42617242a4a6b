// Stands in for NetCoreForce.Client.AuthenticationClient (not served here): the OAuth 2.0
// username-password flow the tree calls (UsernamePasswordAsync, AccessInfo), posted over HttpClient.
using System.Net.Http;
using System.Text.Json;
using NetCoreForce.Client.Models;

namespace NetCoreForce.Client;

/// <summary>
/// Gets an access token from a Salesforce token endpoint and keeps the answer in <see cref="AccessInfo"/>.
/// </summary>
public class AuthenticationClient : IDisposable
{
	private readonly HttpClient _httpClient;
	private readonly bool _disposeHttpClient;

	public AccessTokenResponse? AccessInfo { get; private set; }

	public AuthenticationClient()
		: this(new HttpClient(), true)
	{
	}

	public AuthenticationClient(HttpClient httpClient, bool callerWillDisposeHttpClient = false)
	{
		_httpClient = httpClient;
		_disposeHttpClient = !callerWillDisposeHttpClient;
	}

	/// <summary>
	/// Posts grant_type=password with the connected app's key and secret and the user's name and
	/// password to <paramref name="tokenRequestEndpointUrl"/>. A failed answer throws with the body
	/// the endpoint gave.
	/// </summary>
	public async Task UsernamePasswordAsync(string clientId, string clientSecret, string username, string password, string tokenRequestEndpointUrl)
	{
		using var content = new FormUrlEncodedContent(new Dictionary<string, string>
		{
			["grant_type"] = "password",
			["client_id"] = clientId,
			["client_secret"] = clientSecret,
			["username"] = username,
			["password"] = password,
		});
		using var response = await _httpClient.PostAsync(tokenRequestEndpointUrl, content).ConfigureAwait(false);
		var body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
		if (!response.IsSuccessStatusCode)
		{
			throw new HttpRequestException($"Token request failed ({(int)response.StatusCode}): {body}", null, response.StatusCode);
		}
		AccessInfo = JsonSerializer.Deserialize<AccessTokenResponse>(body);
	}

	public void Dispose()
	{
		if (_disposeHttpClient)
		{
			_httpClient.Dispose();
		}
	}
}
