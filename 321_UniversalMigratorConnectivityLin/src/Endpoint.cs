/*
 * Base class for API endpoints. Each endpoint is bound to one ApiClient and borrows its shard,
 * builders and sender. JSON calls start from the authenticated builder, send through DefaultSender
 * and deserialize with the Default serializer. File downloads let the caller pick the sender and
 * builder and issue a GET on a string URI.
 */
using global::System.IO;
using global::System.Net.Http;

namespace UniversalMigrator.Connectivity.LinkedIn;

public abstract class Endpoint : DisplayClass
{
	/// <summary>
	/// Required, so an endpoint cannot be created without its owning client.
	/// </summary>
	public required ApiClient ApiClient { get; init; }

	protected async Task<T?> GetJsonItemAsync<T>(global::System.Uri AbsoluteUri, global::System.Threading.CancellationToken Token = default)
		=> await this.GetJsonAsync<T>(AbsoluteUri, Token).DefaultAwait();

	public async Task<T?> GetJsonAsync<T>(global::System.Uri AbsoluteUri, global::System.Threading.CancellationToken Token)
	{
		// The Accept header and URI are layered onto the client's authenticated builder; no HTTP
		// method is set here.
		var builder  = ApiClient.AuthenticatedBuilder.Accept("ACCEPT_MEDIA_TYPE").Uri(AbsoluteUri);
		var response = await GetResponseAsync(ApiClient.DefaultSender, builder, Token).DefaultAwait();
		return await response.ReadAsJsonAsync<T>(ConfiguredJsonSerializers.Default, Token).DefaultAwait();
	}

	/// <summary>
	/// Plain concatenation with no separator added. With host "h" and fragment "/x", the result is
	/// the prefix followed by "h/x", so the fragment must carry its own leading separator.
	/// </summary>
	public global::System.UriBuilder AbsoluteUri(global::System.String Fragment)
		=> new("URI_PREFIX" + ApiClient.Shard.HostName + Fragment);

	protected async Task<TemporaryFile> GetFileAsync(global::System.Net.Http.IHttpRequestMessageSender<global::System.Net.Http.IHttpRequestMessageBuilder, global::System.Net.Http.HttpResponseMessage> Sender, global::System.Net.Http.IHttpRequestMessageBuilder Builder, global::System.String Uri, global::System.Threading.CancellationToken Token)
	{
		var response = await GetResponseAsync(Sender, Builder, Uri, Token).DefaultAwait();
		// The response is read as a temporary file through a success-only reader.
		return await response.ReadSuccessAsTemporaryFileAsync(Token).DefaultAwait();
	}

	protected Task<global::System.Net.Http.HttpResponseMessage> GetResponseAsync(global::System.Net.Http.IHttpRequestMessageSender<global::System.Net.Http.IHttpRequestMessageBuilder, global::System.Net.Http.HttpResponseMessage> Sender, global::System.Net.Http.IHttpRequestMessageBuilder Builder, global::System.String Uri, global::System.Threading.CancellationToken Token)
		=> GetResponseAsync(Sender, Builder.HttpGet().Uri(Uri), Token);

	protected async Task<global::System.Net.Http.HttpResponseMessage> GetResponseAsync(global::System.Net.Http.IHttpRequestMessageSender<global::System.Net.Http.IHttpRequestMessageBuilder, global::System.Net.Http.HttpResponseMessage> Sender, global::System.Net.Http.IHttpRequestMessageBuilder Message, global::System.Threading.CancellationToken Token)
		=> await Sender.SendAsync(Message, Token).DefaultAwait();
}
