/*
 * Base for API endpoints that send a request through a supplied sender and deserialize the JSON
 * reply with ApiClientSerializer.
 */
namespace UniversalMigrator.Connectivity.LandeDex;
public class Endpoint : DisplayClass
{
    public required ApiClient ApiClient { get; init; }

    protected async Task<T?> AcceptJsonAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Message, CancellationToken Token)
    {
        // The using disposes the response once the body is read; the overload that takes a
        // response leaves disposal to its caller.
        using var response = await Sender.SendAsync(Message, Token).DefaultAwait();
        return await AcceptJsonAsync<T>(response, Token).DefaultAwait();
    }

    protected async Task<T?> AcceptJsonAsync<T>(HttpResponseMessage Response, CancellationToken Token)
    {
        string? json = await Response.Content.ReadAsStringAsync(Token).DefaultAwait();
        return ApiClientSerializer.Instance.Deserialize<T>(json);
    }
}
