// Stands in for the network layer of Box.Sdk.Gen (Box.Sdk.Gen, not served): sends a call to Box's
// REST API with the bearer token, renews the token once when Box answers 401, and turns an error
// answer into a BoxApiException.
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Box.Sdk.Gen.Schemas;

namespace Box.Sdk.Gen.Internal;

internal sealed class BoxNetwork
{
	public const string ApiUrl = "https://api.box.com/2.0";

	public const string UploadUrl = "https://upload.box.com/api/2.0";

	public const string TokenUrl = "https://api.box.com/oauth2/token";

	private static readonly HttpClient Client = new() { Timeout = Timeout.InfiniteTimeSpan };

	public static JsonSerializerOptions JsonOptions { get; } = new()
	{
		DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
	};

	private IAuthentication Auth { get; }

	private NetworkSession Session { get; }

	public BoxNetwork(IAuthentication Auth, NetworkSession Session)
	{
		this.Auth = Auth;
		this.Session = Session;
	}

	/// <summary>
	/// An address under <paramref name="BaseUrl"/>; query pairs whose value is null are left out,
	/// the others escaped.
	/// </summary>
	public static string Url(string BaseUrl, string Path, params (string Key, string? Value)[] Query)
	{
		var Builder = new StringBuilder(BaseUrl).Append(Path);
		var Separator = '?';
		foreach (var (Key, Value) in Query)
		{
			if (Value is null)
				continue;
			Builder.Append(Separator).Append(Uri.EscapeDataString(Key)).Append('=').Append(Uri.EscapeDataString(Value));
			Separator = '&';
		}
		return Builder.ToString();
	}

	/// <summary>
	/// The "fields" query value: the names joined by commas, or null for none.
	/// </summary>
	public static string? Fields(IReadOnlyList<string>? Fields) => Fields is { Count: > 0 } ? string.Join(',', Fields) : null;

	public static HttpContent JsonContent(object Body)
		=> new StringContent(JsonSerializer.Serialize(Body, Body.GetType(), JsonOptions), Encoding.UTF8, "application/json");

	/// <summary>
	/// Sends the request that <paramref name="MakeRequest"/> builds and reads the JSON answer.
	/// </summary>
	public async Task<T> SendAsync<T>(Func<HttpRequestMessage> MakeRequest, CancellationToken Token)
	{
		using var Response = await SendForResponseAsync(MakeRequest, HttpCompletionOption.ResponseContentRead, Token).ConfigureAwait(false);
		var Text = await Response.Content.ReadAsStringAsync(Token).ConfigureAwait(false);
		return JsonSerializer.Deserialize<T>(Text, JsonOptions)
			?? throw new BoxSdkException($"Box answered {Response.RequestMessage?.RequestUri} with no content.");
	}

	/// <summary>
	/// Sends the request and hands back the answer's body as a stream, read as it arrives.
	/// </summary>
	public async Task<Stream> SendForStreamAsync(Func<HttpRequestMessage> MakeRequest, CancellationToken Token)
	{
		var Response = await SendForResponseAsync(MakeRequest, HttpCompletionOption.ResponseHeadersRead, Token).ConfigureAwait(false);
		return await Response.Content.ReadAsStreamAsync(Token).ConfigureAwait(false);
	}

	private async Task<HttpResponseMessage> SendForResponseAsync(Func<HttpRequestMessage> MakeRequest, HttpCompletionOption Completion, CancellationToken Token)
	{
		var AccessToken = await Auth.RetrieveTokenAsync().ConfigureAwait(false);
		var Response = await SendOnceAsync(MakeRequest, AccessToken, Completion, Token).ConfigureAwait(false);

		// An expired token is renewed once; where it cannot be, the 401 stands.
		if (Response.StatusCode == HttpStatusCode.Unauthorized)
		{
			AccessToken? Renewed = null;
			try
			{
				Renewed = await Auth.RefreshTokenAsync().ConfigureAwait(false);
			}
			catch (BoxSdkException)
			{
			}

			if (Renewed is not null)
			{
				Response.Dispose();
				Response = await SendOnceAsync(MakeRequest, Renewed, Completion, Token).ConfigureAwait(false);
			}
		}

		await ThrowOnErrorAsync(Response, Token).ConfigureAwait(false);

		return Response;
	}

	private Task<HttpResponseMessage> SendOnceAsync(Func<HttpRequestMessage> MakeRequest, AccessToken AccessToken, HttpCompletionOption Completion, CancellationToken Token)
	{
		var Request = MakeRequest();
		Request.RequestUri = Rebase(Request.RequestUri!);
		Request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", AccessToken.AccessTokenField);
		return Client.SendAsync(Request, Completion, Token);
	}

	/// <summary>
	/// The calls are built against Box's own hosts; they go to the session's.
	/// </summary>
	private Uri Rebase(Uri Address)
	{
		var Text = Address.AbsoluteUri;
		if (Text.StartsWith(ApiUrl, StringComparison.Ordinal))
			return new(Session.BaseUrls.BaseUrl.TrimEnd('/') + "/2.0" + Text[ApiUrl.Length..]);
		if (Text.StartsWith(UploadUrl, StringComparison.Ordinal))
			return new(Session.BaseUrls.UploadUrl.TrimEnd('/') + "/2.0" + Text[UploadUrl.Length..]);
		return Address;
	}

	private static async Task ThrowOnErrorAsync(HttpResponseMessage Response, CancellationToken Token)
	{
		if (!Response.IsSuccessStatusCode)
		{
			var Body = await Response.Content.ReadAsStringAsync(Token).ConfigureAwait(false);
			var Info = ResponseInfo.From(Response.StatusCode, Body);
			Response.Dispose();
			throw new BoxApiException($"Box answered {Info.StatusCode} {Info.Code}: {Info.Message}", Info);
		}
	}

	/// <summary>
	/// Posts a form to Box's token endpoint and reads the token it answers with.
	/// </summary>
	public static async Task<AccessToken> PostTokenFormAsync(IDictionary<string, string> Form, CancellationToken Token = default)
	{
		using var Response = await Client.PostAsync(TokenUrl, new FormUrlEncodedContent(Form), Token).ConfigureAwait(false);
		await ThrowOnErrorAsync(Response, Token).ConfigureAwait(false);
		var Text = await Response.Content.ReadAsStringAsync(Token).ConfigureAwait(false);
		return JsonSerializer.Deserialize<AccessToken>(Text, JsonOptions)
			?? throw new BoxSdkException("Box's token endpoint answered with no token.");
	}
}
