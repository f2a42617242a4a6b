/*
 * Base for endpoint wrappers bound to an ApiClient. It sends a request through a chosen sender and
 * deserializes the response body with ApiClientSerializer. The generic subclass only tags an
 * endpoint with its JSON type, so that GetEndpoint can find it.
 */
using System.Text.Json;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.LeadDocket;

public abstract class Endpoint : DisplayClass
	{
	public required ApiClient ApiClient { get; init; }

	/// <summary>
	/// Reads the whole body as text and disposes the response on exit. A deserialization failure
	/// reaches the caller as the original exception.
	/// </summary>
	protected async Task<T?> AcceptJsonAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage?> Sender, IHttpRequestMessageBuilder Input, CancellationToken Token)
		{
		T? ret = default(T?);

		using var Response = await this.GetResponseAsync(Sender, Input, Token);

		var Text = await Response.Content.ReadAsStringAsync(Token);

		var Success = false;
		Exception? Exception2 = null;
		try
			{
			ret = ApiClientSerializer.Instance.Deserialize<T>(Text);
			Success = true;
			}
		catch(Exception Exception)
			{
			Exception.Ignore();
			Exception2 = Exception;
			}

		if(!Success &&
		   (Exception2 is not null))
			{
			throw Exception2;
			}

		return ret;
		}

	protected async Task<HttpResponseMessage> GetResponseAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage?> Sender, IHttpRequestMessageBuilder Message, CancellationToken Token)
		{
		var ret = await Sender.SendAsync(Message, Token);
		return ret;
		}
	}

public abstract class Endpoint<TJson> : Endpoint
	{
	}
