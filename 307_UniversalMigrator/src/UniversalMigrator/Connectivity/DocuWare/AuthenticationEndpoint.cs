/*
 * Finds a shard's OAuth endpoints and posts token requests to them. The lookup runs in two steps:
 * the platform root gives the identity-service URL, and that URL gives the OpenID discovery
 * document. Both results are cached lazily. Refresh methods always fetch again but only fill an
 * empty cache. AuthorizeAsync takes the token endpoint from the cached discovery document, posts
 * form values and sets an absolute expiry.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.DocuWare;

public class AuthenticationEndpoint : DisplayClass
{
	#region CONSTRUCTORS AND FACTORIES

	public Shard Shard { get; private set; }

	public IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; private set; }

	private AuthenticationEndpoint(Shard Shard, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender)
	{
		this.Shard = Shard;
		this.DefaultSender = DefaultSender;
	}

	/// <summary>
	/// Returns null for a null shard, for any swallowed exception, or when the discovery document
	/// has no authorization endpoint. The probe uses the sender built without the retry wrappers.
	/// Only a shard that passes gets the retrying sender.
	/// </summary>
	public static async Task<AuthenticationEndpoint> FromShardAsync(Shard Shard, CancellationToken Token = new())
	{
		AuthenticationEndpoint ret = null;

		if (Shard is not null)
		{
			try
			{
				var startingSender = HttpRequestMessageSenders.SendUsingHttpClient();
				var DefaultSender = HttpRequestMessageSenders.SendUsingHttpClient().RetryOnHttpStatusErrors().RetryOnException();
				var tret = new AuthenticationEndpoint(Shard, startingSender);
				// As a side effect, this call fills both caches, and the returned instance keeps
				// them.
				var ws = await tret.GetWellKnownConfigurationAsync(Token);

				if (ws?.Authorization_Endpoint is String authUri && authUri.IsNotBlank())
				{
					tret.DefaultSender = DefaultSender;
					ret = tret;
				}
			}
			catch (Exception err)
			{
				err.Ignore();
			}
		}

		return ret;
	}

	#endregion

	protected async Task<HttpResponseMessage> GetResponseAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Message, CancellationToken Token)
		=> await Sender.SendAsync(Message, Token);

	/// <summary>
	/// The status code is not checked: the body is always read and deserialized. A deserialization
	/// failure is rethrown to the caller.
	/// </summary>
	protected async Task<T> AcceptJsonAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Input, CancellationToken Token)
	{
		var ret = default(T);
		var response = await GetResponseAsync(Sender, Input, Token);
		var text = await response.Content.ReadAsStringAsync(Token);
		var success = false;
		Exception ex = null;

		try
		{
			ret = StaticJsonSerializer<ApiClientSerializer>.Instance.Deserialize<T>(text);
			success = true;
		}
		catch (Exception tex)
		{
			tex.Ignore();
			ex = tex;
		}

		if (!success && ex is not null)
			throw ex;

		return ret;
	}

	public async Task<AuthResponseJson> AuthorizeAsync(ApiClientApplication App, IEnumerable<(String Key, String Secret)> Values, CancellationToken Token = new())
	{
		AuthResponseJson ret = null;
		var url = (await GetWellKnownConfigurationAsync(Token))?.Token_Endpoint;

		if (url is not null && url.IsNotBlank())
		{
			// Now is taken before the request is sent. An Expires_In of 3600 gives an Expires_At
			// one hour after the request began, not after the response arrived.
			var Now = DateTimeOffset.Now;
			// Duplicate keys in Values make ToDictionary throw.
			var nvc = Values.ToDictionary();
			var req = HttpRequestMessageBuilders.Default.HttpPost().Uri(url).FormContent(nvc);
			var maybe_ret = await this.AcceptJsonAsync<AuthResponseJson>(DefaultSender, req, Token);

			if (maybe_ret?.Expires_In is long seconds)
				maybe_ret = maybe_ret with {
					Expires_At = Now.AddSeconds(seconds),
				};

			ret = maybe_ret;
		}

		return ret;
	}

	public async Task<IdentityServiceJson> GetIdentityServiceAsync(CancellationToken Token = new())
	{
		var ret = IdentityService_Cache;

		if (ret is null)
			ret = await RefreshIdentityServiceAsync(Token);

		return ret;
	}

	public async Task<IdentityServiceJson> RefreshIdentityServiceAsync(CancellationToken Token = new())
	{
		var url = Shard.WebHost.AbsoluteUri("/DocuWare/Platform");
		var req = HttpRequestMessageBuilders.Default.HttpGet().Uri(url).AcceptJson();
		var tret = await AcceptJsonAsync<IdentityServiceJson>(DefaultSender, req, Token);
		// The first non-null result stays cached. Later refreshes return fresh data without
		// replacing it.
		IdentityService_Cache ??= tret;

		return tret;
	}

	IdentityServiceJson IdentityService_Cache;

	public async Task<WellKnownConfigurationJson> GetWellKnownConfigurationAsync(CancellationToken Token = new())
	{
		var ret = WellKnownConfiguration_Cache;

		if (ret is null)
			ret = await RefreshWellKnownConfigurationAsync(Token);

		return ret;
	}

	public async Task<WellKnownConfigurationJson> RefreshWellKnownConfigurationAsync(CancellationToken Token = new())
	{
		// This reuses the cached identity service, so its URL is not fetched again.
		var identityService = await GetIdentityServiceAsync(Token);
		var tret = await GetWellKnownConfigurationInternalAsync(identityService?.IdentityServiceUrl, Token);

		WellKnownConfiguration_Cache ??= tret;

		return tret;
	}

	protected async Task<WellKnownConfigurationJson> GetWellKnownConfigurationInternalAsync(String IdentityServiceUrl, CancellationToken Token = new())
	{
		WellKnownConfigurationJson ret = null;

		if (IdentityServiceUrl.IsNotBlank())
		{
			var url = $"{IdentityServiceUrl}/.well-known/openid-configuration";
			var req = HttpRequestMessageBuilders.Default.HttpGet().Uri(url).AcceptJson();
			ret = await AcceptJsonAsync<WellKnownConfigurationJson>(DefaultSender, req, Token);
		}

		return ret;
	}

	WellKnownConfigurationJson WellKnownConfiguration_Cache;
}
