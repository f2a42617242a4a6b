// Stands in for Amazon.CognitoIdentityProvider.AmazonCognitoIdentityProviderClient (AWSSDK.CognitoIdentityProvider,
// not served): the one Cognito operation the tree calls, posted as JSON to the region's endpoint (the
// operation needs no request signing).
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using Amazon.CognitoIdentityProvider.Model;

namespace Amazon.CognitoIdentityProvider;

public class AmazonCognitoIdentityProviderClient : IDisposable
{
	private static readonly HttpClient Http = new();

	private readonly RegionEndpoint Region;

	public AmazonCognitoIdentityProviderClient(RegionEndpoint region)
	{
		Region = region;
	}

	/// <summary>
	/// Trades a refresh token for new ID and access tokens; an error reply raises an
	/// HttpRequestException carrying Cognito's error type and message.
	/// </summary>
	public async Task<GetTokensFromRefreshTokenResponse> GetTokensFromRefreshTokenAsync(GetTokensFromRefreshTokenRequest request, CancellationToken cancellationToken = default)
	{
		using var Message = new HttpRequestMessage(HttpMethod.Post, $"https://cognito-idp.{Region.SystemName}.amazonaws.com/");
		Message.Headers.Add("X-Amz-Target", "AWSCognitoIdentityProviderService.GetTokensFromRefreshToken");
		Message.Content = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8);
		Message.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-amz-json-1.1");

		using var Response = await Http.SendAsync(Message, cancellationToken).ConfigureAwait(false);
		var Body = await Response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);

		if (!Response.IsSuccessStatusCode)
		{
			using var Error = JsonDocument.Parse(Body);
			var Type = Error.RootElement.TryGetProperty("__type", out var TypeValue) ? TypeValue.GetString() : null;
			var Text = Error.RootElement.TryGetProperty("message", out var TextValue) || Error.RootElement.TryGetProperty("Message", out TextValue) ? TextValue.GetString() : null;
			throw new HttpRequestException($"{Type}: {Text}", null, Response.StatusCode);
		}

		return JsonSerializer.Deserialize<GetTokensFromRefreshTokenResponse>(Body)!;
	}

	public void Dispose()
	{
	}
}
