/*
 * Base for API endpoints. It builds https URIs on the client's shard host, sends them through the
 * client's DefaultSender and deserializes the body with ConfiguredJsonSerializers.Default. Every
 * overload of GetResponseAsync ends in the one that takes a sender and a message. ApiClient must
 * be set at initialization, because each request reads its shard, builder and sender.
 */
using System.Data;
using System.Dynamic;

namespace UniversalMigrator.Connectivity.Yapp;

using SenderRequestBuilder = IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage>;

public abstract class Endpoint : DisplayClass
{
    public required ApiClient ApiClient { get; init; }

    protected static object GetJsonContent(object Content)
    {
        object ret = Content;

        // Swaps in the ExpandoObject that CustomContent extracts, and otherwise returns the input
        // unchanged.
        if (CustomContent.GetContent<ExpandoObject>(ret) is { } value2)
        {
            ret = value2;
        }

        return ret;
    }

    protected Task<T> GetJsonAsync<T>(string Fragment, IEnumerable<(string, string)>? Query, CancellationToken Token)
    {
        // Asks for JSON only, starting from the client's shared default builder.
        var message = ApiClient.DefaultBuilder.AcceptOnlyJson().Uri(AbsoluteUri(Fragment, Query));
        return AcceptJsonAsync<T>(message, Token);
    }

    /// <summary>
    /// The body is read as a string whatever the status code. A deserialization failure is rethrown
    /// as ApiException that carries only the original message, not the original exception.
    /// </summary>
    protected async Task<T> AcceptJsonAsync<T>(IHttpRequestMessageBuilder Input, CancellationToken Token)
    {
        T ret = default!;

        var response = await GetResponseAsync(ApiClient.DefaultSender, Input, Token).DefaultAwait();
        var content = await response.Content.ReadAsStringAsync(Token).DefaultAwait();
        (var Success, Exception? Exception) = (false, default);

        try
        {
            ret = ConfiguredJsonSerializers.Default.Deserialize<T>(content);
            Success = true;
        }
        catch (Exception ex)
        {
            ex.Ignore();
            Exception = ex;
        }

        if (Exception is not null)
        {
            throw new ApiException(Exception.Message);
        }

        if (!Success && Exception is not null)
        {
            throw Exception;
        }

        return ret;
    }

    protected string AbsoluteUri(string Fragment, IEnumerable<(string, string)>? Query = null)
    {
        // The fragment goes straight after the host, so it must begin with "/". The scheme is
        // always https.
        var builder = new UriBuilder($"https://{ApiClient.Shard.HostName}{Fragment}");

        // Pairs with a blank name or value are dropped. For example, ("a","1") and ("b","") leave
        // only a=1. A repeated name makes ToDictionary throw.
        var queryParams = Query
            .EmptyIfNull()
            .Where(x => x.Item1.IsNotBlank() && x.Item2.IsNotBlank())
            .ToDictionary(x => x.Item1, x => x.Item2);

        return builder.WithParameter(queryParams).Uri.ToString();
    }

    protected async Task<HttpResponseMessage> GetResponseAsync(string Fragment, IEnumerable<(string, string)>? Query, CancellationToken Token)
    {
        // The HTTP method is left to the builder's own setting, unlike the overload taking a Uri
        // string, which sets GET explicitly.
        var message = ApiClient.DefaultBuilder.Uri(AbsoluteUri(Fragment, Query));
        return await GetResponseAsync(ApiClient.DefaultSender, message, Token).DefaultAwait();
    }

    protected Task<HttpResponseMessage> GetResponseAsync(SenderRequestBuilder Sender, IHttpRequestMessageBuilder Builder, string Uri, CancellationToken Token)
    {
        var message = Builder.HttpGet().Uri(Uri);
        return GetResponseAsync(Sender, message, Token);
    }

    protected async Task<HttpResponseMessage> GetResponseAsync(SenderRequestBuilder Sender, IHttpRequestMessageBuilder Message, CancellationToken Token)
    {
        return await Sender.SendAsync(Message, Token).DefaultAwait();
    }
}

/// <summary>
/// Generic marker that ApiClient.GetEndpoint&lt;TJson&gt; uses to find an endpoint by its JSON
/// type.
/// </summary>
public abstract class Endpoint<TJson> : Endpoint;
