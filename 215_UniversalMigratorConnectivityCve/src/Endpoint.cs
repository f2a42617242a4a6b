using System.Net.Http;

namespace UniversalMigrator.Connectivity.Cvent;

/// <summary>
/// Base of the endpoints; requests go through the owning ApiClient's builder, sender and shard.
/// </summary>
public abstract class Endpoint : DisplayClass
{
    public required ApiClient ApiClient { get; init; }

    /// <summary>
    /// Sends the request and reads the body as JSON, whatever the status code, so a GraphQL error
    /// body is read too; an empty body gives default.
    /// </summary>
    protected async Task<T?> AcceptJsonAsync<T>(
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender,
        IHttpRequestMessageBuilder Builder,
        CancellationToken Token)
    {
        using var Response = await Sender.SendAsync(Builder, Token).DefaultAwait();
        var Text = await Response.Content.ReadAsStringAsync(Token).DefaultAwait();

        return Text.IsBlank()
            ? default
            : GraphqlJsonSerializer.Instance.Deserialize<T>(Text);
    }
}

/// <summary>
/// An endpoint whose records are of type TJson.
/// </summary>
public abstract class Endpoint<TJson> : Endpoint
{
}
