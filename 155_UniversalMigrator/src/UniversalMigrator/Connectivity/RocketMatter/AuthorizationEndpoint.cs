/*
 * Turns an authorization code into a ready ApiClient in two HTTP steps. GetTenantAsync posts the
 * install name to the shard host and reads back a URL string, and that URL's host becomes the
 * Tenant. GetAuthorizationResponseAsync then posts the code and the app secret to that tenant's
 * base URL and reads the token response. A blank install, a reply with no host, or a blank access
 * token yields null and skips the later steps.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

public static class AuthorizationEndpoint
{
	public static global::System.Threading.Tasks.Task<ApiClient> GetApiClientAsync(Application App, string Code, string Install)
	{
		// Falls back to a.bo.ady() when the app has no redirect URI.
		return GetApiClientAsync(App, Code, Install, App.RedirectUris.FirstOrDefault() ?? a.bo.ady());
	}

	public static async global::System.Threading.Tasks.Task<ApiClient> GetApiClientAsync(Application App, string Code, string Install, string RedirectUri)
	{
		var ret = default(ApiClient);
		var Tenant = await GetTenantAsync(App, Install).DefaultAwait();
		if(Tenant is not null)
		{
			var ResponseJson = await GetAuthorizationResponseAsync(App, Tenant, Code).DefaultAwait();
			if(ResponseJson?.Access_Token is { } AccessToken && AccessToken.IsNotBlank())
			{
				ret = new ApiClient(Tenant, AccessToken);
			}
		}
		return ret;
	}

	public static async global::System.Threading.Tasks.Task<Tenant> GetTenantAsync(Application App, string Install)
	{
		var ret = default(Tenant);
		// A blank install returns null without sending any request.
		if(Install.IsNotBlank())
		{
			// A new client is made for each call and disposed on return, apart from the
			// ApiClient's shared one.
			using var Client = global::System.Net.Http.HttpClientFactory.Create();
			var RequestJson = new GetTenantRequestJson { InstallName = Install };
			var Request = global::System.Net.Http.HttpRequestMessageBuilders.Default.HttpPost().Uri("https://api" + App.Shard.HostName + a.bo.alv()).JsonContent(RequestJson);
			var ResponseText = await (await Client.SendAsync(Request).DefaultAwait()).Content.ReadAsJsonAsync<string>().DefaultAwait();
			// The reply is parsed as a URI and only its Host is kept, so any scheme or path in it
			// is dropped.
			var ResponseUri = ResponseText.Parse().AsUri().TryGetValue();
			if(ResponseUri?.Host is { } HostName)
			{
				ret = new Tenant
				{
					Shard = App.Shard,
					HostName = HostName,
					Install = Install,
				};
			}
		}
		return ret;
	}

	public static async global::System.Threading.Tasks.Task<AuthorizationResponseJson> GetAuthorizationResponseAsync(Application App, Tenant Tenant, string Code)
	{
		var ret = default(AuthorizationResponseJson);
		if(Tenant is not null)
		{
			using var Client = global::System.Net.Http.HttpClientFactory.Create();
			var Json = new AuthorizationRequestJson
			{
				Grant_Type = a.bo.alt(),
				Client_Secret = App.Secret,
				Code = Code,
			};
			var Request = global::System.Net.Http.HttpRequestMessageBuilders.Default.HttpPost()
				.Uri($"""https://api{Tenant.HostName}/api/v1/{Tenant.Install}{a.bo.alu()}""")
				.JsonContent(Json);
			ret = await (await Client.SendAsync(Request).DefaultAwait()).Content.ReadAsJsonAsync<AuthorizationResponseJson>().DefaultAwait();
		}
		return ret;
	}
}
