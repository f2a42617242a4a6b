/*
 * Base for every API endpoint. It builds absolute URIs on the shard's host, sends requests through
 * the owning client's senders and deserializes the JSON replies. GetListAsync calls GetJsonAsync,
 * which goes through GetResponseAsync to Sender.SendAsync. The empty generic subclass only tags an
 * endpoint with its JSON type so ApiClient.GetEndpoint can find it.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.LeanLaw;

public abstract class Endpoint
:
	DisplayClass
{
	public required ApiClient ApiClient { get; init; }

	/// <summary>
	/// Deserializes the whole reply as TResponse, then uses the response's own ToImmutableArray to
	/// pull out the T items.
	/// </summary>
	protected async Task<ImmutableArray<T>> GetListAsync<TResponse, T>(string Fragment, IEnumerable<(string, string)> Query, CancellationToken Token)
		where TResponse : IResponseJson
	{
		var Response = await GetJsonAsync<TResponse>(Fragment, Query, Token).DefaultAwait();
		return Response.ToImmutableArray<T>();
	}

	protected async Task<T> GetJsonAsync<T>(string Fragment, IEnumerable<(string, string)> Query, CancellationToken Token)
	{
        T ret = default;
        // Adds a JSON-only Accept header on top of the shared cookie builder and sends through the
        // retrying DefaultSender.
        var Message = ApiClient.AuthenticatedBuilder.AcceptOnlyJson().Uri(AbsoluteUri(Fragment, Query));
        var Response = await GetResponseAsync(ApiClient.DefaultSender, Message, Token).DefaultAwait();
		var ContentStr = await Response.Content.ReadAsStringAsync(Token).DefaultAwait();
		
		var ContentDeserialized = false;
		Exception ExceptionIfDeserializeFailure = default;
		try
		{
			ret = ConfiguredJsonSerializers.Default.Deserialize<T>(ContentStr);
			ContentDeserialized = true;
		}
		catch (Exception e)
		{
			e.Ignore();
			ExceptionIfDeserializeFailure = e;
		}

		// A deserialization failure is rethrown to the caller; successful deserialization of null
		// content returns default.
		if (!ContentDeserialized && ExceptionIfDeserializeFailure is not null)
		{
			throw ExceptionIfDeserializeFailure;
		}
		return ret;
	}

	protected string AbsoluteUri(string Fragment, IEnumerable<(string, string)> Query)
	{
		UriBuilder UriBuilder = new($@"https://{ApiClient.Shard.HostName}{Fragment}");
		var Where = Query.EmptyIfNull().Where(x => x.Item1.IsNotBlank() && x.Item2.IsNotBlank()).ToDictionary(x => x.Item1, x => x.Item2);
		return UriBuilder.WithParameter(Where).Uri.ToString();
	}

    protected async Task<HttpResponseMessage> GetResponseAsync(string Fragment, IEnumerable<(string, string)> Query, CancellationToken Token)
    {
        var Message = ApiClient.AuthenticatedBuilder.Uri(AbsoluteUri(Fragment, Query));
        return await GetResponseAsync(ApiClient.DefaultSender, Message, Token).DefaultAwait();
    }

	protected Task<HttpResponseMessage> GetResponseAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Builder, string Uri, CancellationToken Token)
	{
		// Sets the GET method explicitly before attaching the URI.
		var Message = Builder.HttpGet().Uri(Uri);
		return GetResponseAsync(Sender, Message, Token);
	}

    protected async Task<HttpResponseMessage> GetResponseAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Message, CancellationToken Token)
	{
		return await Sender.SendAsync(Message, Token).DefaultAwait();
	}
}

public abstract class Endpoint<TJson>
    :
        Endpoint
{
}
