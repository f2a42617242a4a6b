/*
 * Shared request plumbing for every endpoint. A GET is built from the client's MessageBuilder and
 * sent through its MessageSender, and the body is read as a string and deserialized with
 * ApiClientSerializer.
 */
namespace UniversalMigrator.Connectivity.LegalServer;

using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Tags an endpoint with its JSON type so ApiClient.TryGetEndpoint can find it by type.
/// </summary>
public abstract class Endpoint<TJson> : Endpoint
{
}

public abstract class Endpoint : DisplayClass
{
    public required ApiClient ApiClient { get; init; }
    protected Task<T?> GetJsonAsync<T>(string AbsoluteUri, CancellationToken Token)
    {
        IHttpRequestMessageBuilder builder = ApiClient
            .MessageBuilder.HttpGet()
            .Uri(AbsoluteUri);
        return AcceptJsonAsync<T>(builder, Token);
    }

    protected async Task<T?> AcceptJsonAsync<T>(IHttpRequestMessageBuilder Builder, CancellationToken Token)
    {
        // The response is disposed when the method returns, after its body has been read into a
        // string.
        using var response = await ApiClient.MessageSender.SendAsync(Builder, Token);
        var     content  = await response.Content.ReadAsStringAsync(Token);
        return ApiClientSerializer.Instance.Deserialize<T>(content);
    }
}
