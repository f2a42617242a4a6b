using System.Net;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.NordVpn;

/// <summary>
/// Client for the service's public web service: the server list (with its groups, locations,
/// technologies and services) on the shard's API host, and the caller's public address on its web
/// API host. Neither needs a sign-in; a client made through a proxy reads both through it.
/// </summary>
public class ApiClient : DisplayClass
{
	public Shard Shard { get; }

	internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender { get; }

	public ServerEndpoint Server { get; }

	public PublicIpAddressEndpoint PublicIpAddress { get; }

	private ApiClient(Shard Shard, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender)
	{
		this.Shard = Shard;
		this.Sender = Sender;
		Server = new ServerEndpoint { ApiClient = this };
		PublicIpAddress = new PublicIpAddressEndpoint { ApiClient = this };
	}

	/// <summary>
	/// A client for the shard (<see cref="Shards.API"/> when none is given) that retries on HTTP
	/// status errors and exceptions.
	/// </summary>
	public static Task<ApiClient> CreateAsync(Shard? Shard = null)
	{
		var Sender = HttpRequestMessageSenders.SendUsingHttpClient(HttpClientFactory.Create())
			.RetryOnHttpStatusErrors()
			.RetryOnException();

		return Task.FromResult(new ApiClient(Shard ?? Shards.API, Sender));
	}

	/// <summary>
	/// A client whose requests go through the proxy, without retries, so that a proxy that does not
	/// answer fails at once; null when the shard or the proxy is missing.
	/// </summary>
	public static Task<ApiClient?> FromProxyAsync(Shard? Shard, IWebProxy? Proxy)
	{
		ApiClient? Result = null;

		if (Shard is not null && Proxy is not null)
		{
			var Handler = new SocketsHttpHandler { Proxy = Proxy, UseProxy = true };
			Result = new ApiClient(Shard, HttpRequestMessageSenders.SendUsingHttpClient(HttpClientFactory.Create(Handler)));
		}

		return Task.FromResult(Result);
	}

	/// <summary>
	/// The address of a path on a host. A host is a host name, reached over HTTPS, or an address
	/// that carries its own scheme.
	/// </summary>
	internal static string AbsoluteUri(string Host, string Path)
	{
		var Root = Uri.IsWellFormedUriString(Host, UriKind.Absolute) ? Host : Uri.UriSchemeHttps + Uri.SchemeDelimiter + Host;

		return Root.TrimEnd('/') + "/" + Path.TrimStart('/');
	}

	/// <summary>
	/// The reply to a GET of the address, read as JSON whatever its status (statuses and identifiers by
	/// name or number); null for an empty or null reply.
	/// </summary>
	internal async Task<TJson?> GetJsonAsync<TJson>(string Uri, CancellationToken Token)
	{
		using var Response = await Sender.SendAsync(HttpRequestMessageBuilders.Default.HttpGet().Uri(Uri).AcceptJson(), Token).DefaultAwait();
		var Content = await Response.Content.ReadAsStringAsync(Token).DefaultAwait();

		return Content.IsBlank() ? default : ConfiguredJsonSerializers.NamedEnums.Deserialize<TJson>(Content);
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Shard.Name);
}

/// <summary>
/// The server list, as the service sends it or as a view whose ids are resolved.
/// </summary>
public class ServerEndpoint
{
	public required ApiClient ApiClient { protected get; init; }

	public Task<ServerResponseJson?> GetAsync(CancellationToken Token = default)
		=> ApiClient.GetJsonAsync<ServerResponseJson>(NordVpn.ApiClient.AbsoluteUri(ApiClient.Shard.ApiHost, Resources.ServerEndpoint_Path), Token);

	/// <summary>
	/// Null when the service gave no list.
	/// </summary>
	public async Task<ServerResponseView?> GetViewAsync(CancellationToken Token = default)
		=> await GetAsync(Token).DefaultAwait() is { } Response ? ServerResponseViewCreator.Create(Response) : null;
}

/// <summary>
/// The address that the service sees the caller's requests come from, with its provider and place.
/// </summary>
public class PublicIpAddressEndpoint
{
	public required ApiClient ApiClient { protected get; init; }

	public Task<IpResponseJson?> GetAsync(CancellationToken Token = default)
		=> ApiClient.GetJsonAsync<IpResponseJson>(NordVpn.ApiClient.AbsoluteUri(ApiClient.Shard.WebApiHost, Resources.PublicIpAddressEndpoint_Path), Token);
}
