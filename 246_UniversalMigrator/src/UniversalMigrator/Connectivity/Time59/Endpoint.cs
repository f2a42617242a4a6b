/*
 * Base for the API endpoints: each one holds its ApiClient, builds absolute addresses from the
 * shard host name, and sends GET requests through a given sender and builder. A response is either
 * returned as is or read into a temporary file.
 */
namespace UniversalMigrator.Connectivity.Time59;

public abstract class Endpoint : DisplayClass {
    public required ApiClient ApiClient { get; init; }

    /// <summary>
    /// The fragment goes straight after the host name with no separator, so a fragment without a
    /// leading slash would run into the host name.
    /// </summary>
    public String AbsoluteUri(String Fragment) {
        return $"https://{this.ApiClient.Shard.HostName}{Fragment}";
    }

    /// <summary>
    /// Sends the GET, then hands the response to ReadSuccessAsTemporaryFileAsync to read the body
    /// into a temporary file.
    /// </summary>
    protected async Task<TemporaryFile> GetFileAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Builder, string Uri, CancellationToken Token) {
        var Response = await GetResponseAsync(Sender, Builder, Uri, Token);
        return await Response.ReadSuccessAsTemporaryFileAsync(Token);
    }


    /// <summary>
    /// Adds the GET method and target address to the supplied builder before sending.
    /// </summary>
    protected Task<HttpResponseMessage> GetResponseAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Builder, String Uri, CancellationToken Token) {
        var Message = Builder
                        .HttpGet()
                        .Uri(Uri);
        return GetResponseAsync(Sender, Message, Token);
    }

    protected async Task<HttpResponseMessage> GetResponseAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Message, CancellationToken Token) {
        return await Sender.SendAsync(Message, Token);
    }
}
