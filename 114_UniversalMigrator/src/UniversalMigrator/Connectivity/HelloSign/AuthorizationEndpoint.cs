/*
 * Turns an OAuth authorization code into HelloSign credentials. The code, app key, secret and
 * redirect URI are posted as a form to the shard's app host, and the JSON reply is parsed. Its
 * access token is then used to build and check an ApiClient. The overloads without a redirect URI
 * use the one stored on the Application.
 */
#nullable enable
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.HelloSign;

#nullable disable

public record Application : DisplayRecord
{
    public required Shard Shard { get; init; }

    public required string Name { get; init; }

    public required string Key { get; init; }
    public required string Secret { get; init; }

    public required string RedirectUri { get; init; }

    /// <summary>
    /// The debugger view shows host, key, name and redirect URI but leaves Secret out.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
				.Type.Add(Shard.ApiHost.HostName)
				.Id.Add(Key)
				.Data.Add(Name)
				.Postfix.Add(RedirectUri);
}

public static class AuthorizationEndpoint
{
	public static Task<ApiClient> GetApiClientAsync(Application
		App,
		string Code,
		CancellationToken Token = default)
	{
		return GetApiClientAsync(App, Code, App.RedirectUri, Token);
	}

	public static async Task<ApiClient> GetApiClientAsync(Application
		App,
		string Code,
		string
		RedirectUri,
		CancellationToken Token = default)
	{
		ApiClient ret = null;

		var authorized = await GetAuthorizationResponseAsync(App, Code, RedirectUri, Token).DefaultAwait();

		// Null results propagate: no reply or a blank access token yields null, as does a token
		// that ApiClient.FromAccessTokenAsync rejects.
		if (authorized is { })
		{
			var accesso = authorized.Access_Token;

			if (accesso is { } && accesso.IsNotBlank())
			{
				ret = await ApiClient.FromAccessTokenAsync(App.Shard, accesso, Token).DefaultAwait();
			}
		}

		return ret;
	}

	public static Task<AuthorizationResponseJson> GetAuthorizationResponseAsync(Application
		App,
		string Code,
		CancellationToken Token = default)
	{
		return GetAuthorizationResponseAsync(App, Code, App.RedirectUri, Token);
	}

    public static async Task<AuthorizationResponseJson> GetAuthorizationResponseAsync(Application
        App,
        string Code,
        string
        RedirectUri,
        CancellationToken Token = default)
    {
        AuthorizationResponseJson ret = null;

        // A blank code or redirect URI skips the request entirely and returns null.
        if (Code.IsNotBlank() && RedirectUri.IsNotBlank())
        {
            var req = new AuthorizationRequest
            {
                Application_Key = App.Key,
                Application_Secret = App.Secret,
                Application_RedirectUri = RedirectUri,

                Grant_Type = "authorization_code",
                Code = Code,
            };

            // Flattened to name-value pairs so FormContent can send them form-encoded.
            var reqo = req.ToDictionary();

            // A fresh client per exchange, disposed when the method returns.
            using var Client = HttpClientFactory.Create();

            var urio = App.Shard.AppHost.AbsoluteUri("oauth/token");

            var request = HttpRequestMessageBuilders.Default
	                 .HttpPost()
                     .Uri(urio)
	                 .FormContent(reqo);

	        var responses = await Client.SendAsync(request, Token).DefaultAwait();

	        var cos = await responses.Content.ReadAsStringAsync(Token).DefaultAwait();

	        ret = ConfiguredJsonSerializers.Default.Deserialize<AuthorizationResponseJson>(cos);
        }

        return ret;
    }
}
#nullable enable
