/*
 * Base for every API call. A relative URI is resolved against the client's shard and wrapped in an
 * authenticated GET. It is sent through the client's default sender, and the body is read as text
 * and deserialized with the default custom serializer.
 */
using System.Net.Http;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.Honeybook;

public abstract class Endpoint : DisplayClass
{
	public required ApiClient ApiClient { get; init; }

	protected string ShardUri(string RelativeUri)
    {
        return ApiClient.Shard
			.ApiUri(RelativeUri);
    }

	protected Task<TJson> GetJsonAsync<TJson>(string RelativeUri, CancellationToken Token = default)
	{
		var Uri = ShardUri(RelativeUri);

		var Builder = ApiClient.AuthenticatedBuilder
			.HttpGet()
			.Uri(Uri);

		return GetJsonAsync<TJson>(Builder, Token);
	}

	/// <summary>
	/// Callers that build their own request enter here and skip the shard lookup.
	/// </summary>
	protected async Task<TJson> GetJsonAsync<TJson>(IHttpRequestMessageBuilder Builder, CancellationToken Token = default)
	{
		var Content = await
			(await SendAsync(Builder, Token))
			.Content
			.ReadAsStringAsync(Token);

		return CustomJsonSerializers.Default.Deserialize<TJson>(Content);
	}

	protected async Task<HttpResponseMessage> SendAsync(IHttpRequestMessageBuilder Builder, CancellationToken Token = default)
	{
		return await ApiClient.DefaultSender.SendAsync(Builder, Token);
	}
}
