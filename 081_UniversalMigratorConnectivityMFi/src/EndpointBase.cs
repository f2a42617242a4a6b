/*
 * Shared request plumbing for endpoints. The helpers build a POST or GET message, send it through
 * Sender, and turn any non-success status into an exception built from the parsed error body. A
 * successful body is deserialized into the requested type with ApiClientSerializer. Shard, Builder
 * and Sender must all be set when an endpoint is created.
 */
using System;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.MFiles.Endpoints;

namespace UniversalMigrator.Connectivity.MFiles;

public class EndpointBase : DisplayClass
{
	public required Shard Shard { get; init; }
	public required IHttpRequestMessageBuilder Builder { get; init; }
	public required IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender { get; init; }

	protected Task<TJson?> PostJsonAsync<TJson>(string Uri, object? Content, CancellationToken Token)
	{
		object? BodyContent = Content;

		// A request object is replaced by the content it builds; any other object is serialized as
		// given.
		if (BodyContent is RequestBase Request)
		{
			BodyContent = Request.GetContent();
		}

		// Starts from HttpRequestMessageBuilders.Default rather than the Builder property, then
		// sets POST, the URI, a JSON accept header, and the JSON body.
		var Builder = HttpRequestMessageBuilders.Default
			.HttpPost()
			.Uri(Uri)
			.AcceptJson()
			.JsonContent(BodyContent);

		return AcceptJsonAsync<TJson>(Builder, Token);
	}

	protected Task<TJson?> GetJsonAsync<TJson>(string Uri, CancellationToken Token)
	{
		// Starts from the Builder property, so any header hook on an authenticated builder applies
		// to GETs.
		var Message = Builder
			.HttpGet()
			.Uri(Uri);

		return AcceptJsonAsync<TJson>(Message, Token);
	}

	protected async Task<TJson?> AcceptJsonAsync<TJson>(IHttpRequestMessageBuilder Message, CancellationToken Token)
	{
		HttpResponseMessage Response = await GetResponseAsync(Message, Token);

		var Content = await Response.Content.ReadAsStringAsync(Token);

		return ApiClientSerializer.Instance.Deserialize<TJson>(Content);
	}

	protected async Task<HttpResponseMessage> GetResponseAsync(IHttpRequestMessageBuilder Message, CancellationToken Token)
	{
		var Response = await Sender.SendAsync(Message, Token);

		// A failed response's body is parsed as ErrorResponseJson and thrown through
		// ApiExceptions, so callers get ApiException or UnathorizedApiException instead of the
		// response.
		if (!Response.IsSuccessStatusCode)
		{
			var ErrorBodyContent = await Response.Content.ReadAsStringAsync(Token);

			var Error = ApiClientSerializer.Instance.Deserialize<ErrorResponseJson>(ErrorBodyContent);

			throw ApiExceptions.FromErrorResponse(Error);
		}

		return Response;
	}
}
