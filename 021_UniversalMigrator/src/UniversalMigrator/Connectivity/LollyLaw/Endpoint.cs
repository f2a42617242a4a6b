/*
 * Base for endpoint classes. Each endpoint holds its ApiClient and uses these helpers to send a
 * built request and deserialize the response body with ApiClientSerializer. The generic subclass
 * adds nothing except the JSON type that ApiClient.GetEndpoint searches for.
 */
namespace UniversalMigrator.Connectivity.LollyLaw;

public abstract class Endpoint
    : DisplayClass
{
    public required ApiClient ApiClient { get; init; }

    #region Helper methods

    protected async Task<HttpResponseMessage> AcceptResponseAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Message, Token Token) =>
        await Sender.SendAsync(Message, Token).DefaultAwait();

    /// <summary>
    /// The response is disposed when this method returns, after its body has been read and
    /// deserialized.
    /// </summary>
    protected async Task<T> AcceptJsonAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Message, Token Token)
    {
        using HttpResponseMessage Response = await AcceptResponseAsync(Sender, Message, Token).DefaultAwait();

        return await AcceptJsonAsync<T>(Response, Token).DefaultAwait();
    }

    protected async Task<T> AcceptJsonAsync<T>(HttpResponseMessage Response, Token Token)
    {
        string Content = await Response.Content.ReadAsStringAsync(Token).DefaultAwait();

        return ApiClientSerializer.Instance.Deserialize<T>(Content);
    }

    #endregion
}

public abstract class Endpoint<TJson>
    : Endpoint
{ }
