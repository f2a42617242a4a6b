/*
 * Base for API endpoints, each bound to an ApiClient that supplies hosts, request builders and
 * senders. The JSON helpers send a prepared request, read the body as text and deserialize it with
 * ApiClientSerializer, either as a raw type or wrapped in a list or item response.
 * DownloadUriAsync instead fetches a URI through the blob sender and saves the body to a temporary
 * file.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.LexWorkplace;

public abstract class Endpoint : DisplayClass
{
    public required ApiClient ApiClient { get; init; }

    protected async Task<ListResponseJson<T>?> AcceptListResponseAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Request, CancellationToken Token)
    {
        return await AcceptJsonAsync<ListResponseJson<T>?>(Sender, Request, Token);
    }

    protected async Task<ItemResponseJson<T>?> AcceptItemResponseAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Request, CancellationToken Token)
    {
        return await AcceptJsonAsync<ItemResponseJson<T>?>(Sender, Request, Token);
    }

    protected async Task<T?> AcceptJsonAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Input, CancellationToken Token)
    {
        T? ret = default;
        using HttpResponseMessage Response = await GetResponseAsync(Sender, Input, Token);
        // The body is read and parsed whatever the status code.
        String json = await Response.Content.ReadAsStringAsync(Token);
        Boolean success = false;
        Exception? firstException = null;
        try
        {
            // A JSON body of null deserializes to default, which is returned without error.
            ret = ApiClientSerializer.Instance.Deserialize<T>(json);
            success = true;
        }
        catch (Exception ex) { ex.Ignore(); firstException ??= ex; }
        // On a parse failure, the caught exception is thrown again to the caller.
        if (!success && firstException is not null)
        {
            throw firstException;
        }
        return ret;
    }

    protected async Task<HttpResponseMessage> GetResponseAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Message, CancellationToken Token)
    {
        return await Sender.SendAsync(Message, Token);
    }

    protected async Task<TemporaryFile?> DownloadUriAsync(String Uri, CancellationToken Token = default)
    {
        TemporaryFile? ret = null;
        // A blank URI returns null without sending a request.
        if (Uri.IsNotBlank())
        {
            // Built from the unauthenticated builder, so it carries none of the authenticated
            // builder's settings.
            var builder = this.ApiClient.UnauthenticatedBuilder.HttpGet().Uri(Uri);
            using var Response = await this.ApiClient.BlobSender.SendAsync(builder, Token);
            // Turns a success response into a temporary file; the caller owns that file.
            ret = await Response.ReadSuccessAsTemporaryFileAsync(Token);
        }
        return ret;
    }
}
