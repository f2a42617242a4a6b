/*
 * Base for the endpoint classes. It holds the ApiClient they build requests from and shared
 * helpers that send a request, read the whole body as a string, and deserialize it with
 * ApiClientSerializer.
 */
namespace UniversalMigrator.Connectivity.DocuWare;

public abstract class Endpoint : DisplayClass
{
    public required ApiClient ApiClient { get; init; }


    protected async Task<T?> AcceptJsonAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Input, CancellationToken Token)
    {
        T?  ret;

        ret = default;
        using HttpResponseMessage   Response = await GetResponseAsync(Sender, Input, Token).DefaultAwait();

        {
        String  json;
        Boolean success;
        Exception?  error;

            // The body is deserialized whatever the HTTP status, so an error body must still parse
            // as T or the call throws.
            json = await Response.Content.ReadAsStringAsync(Token).DefaultAwait();
            success = false;
            error = default;
            try
            {
                ret = ApiClientSerializer.Instance.Deserialize<T>(json);
                success = true;
            }
            catch (Exception ex)
            {
                ex.Ignore();
                error = ex;
            }
            // Any deserialization exception is rethrown to the caller. A null result without an
            // exception is returned as null.
            if (!success && error is not null)
            {
                throw error;
            }
        }
        return ret;
    }

    protected async Task<HttpResponseMessage>  GetResponseAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Message, CancellationToken Token)
    {
        return await Sender.SendAsync(Message, Token).DefaultAwait();
    }

    protected async Task<ImmutableArray<T>?>  GetMultiResponseAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Message, CancellationToken Token = default)
    {
        // Deserializes a MultiResponseJson and maps it to T values through GetValues<T>. A null
        // body gives null.
        return (await this.AcceptJsonAsync<MultiResponseJson>(Sender, Message, Token).DefaultAwait())?.GetValues<T>();
    }
}

/// <summary>
/// Adds no members and only ties an endpoint to the JSON type it returns.
/// </summary>
public abstract class Endpoint<TJson> : Endpoint
{

}
