
/*
 * Base class for the typed endpoints. Each one sends requests through its owning client's
 * DefaultSender and reads the reply as a temporary file, as text, or as JSON parsed with
 * ApiClientJsonSerializer.
 */
namespace UniversalMigrator.Connectivity.Quickbooks.Common;

public class Endpoint : DisplayClass
{
    /// <summary>
    /// The setter is init-only and the getter is protected, so the client is set once in an object
    /// initializer and only subclasses read it.
    /// </summary>
    public required ApiClient ApiClient { protected get; init; }

    protected async Task<TemporaryFile> GetFileAsync(IHttpRequestMessageBuilder Message, CancellationToken Token)
    {
        HttpResponseMessage Response = await ApiClient.DefaultSender.SendAsync(Message, Token);
        TemporaryFile Result         = await Response.ReadSuccessAsTemporaryFileAsync(Token);

        return Result;
    }

    protected async Task<string> GetTextAsync(IHttpRequestMessageBuilder Message, CancellationToken Token)
    {
        HttpResponseMessage Response = await ApiClient.DefaultSender.SendAsync(Message, Token);
        // Unlike GetFileAsync, which reads only a successful response, this reads the body
        // whatever the status code.
        string              Result   = await Response.Content.ReadAsStringAsync(Token);

        return Result;
    }

    protected async Task<T> AcceptJsonAsync<T>(IHttpRequestMessageBuilder Message, CancellationToken Token)
    {
        string Content = await GetTextAsync(Message, Token);
        T      Result  = ApiClientJsonSerializer.Instance.Deserialize<T>(Content);

        // A null result from Deserialize, such as for a JSON null body, passes through as it is.
        return Result!;
    }
}
