/*
 * Runs a filtered search as an asynchronous bulk action in three steps. First, a GET to the
 * resource's base URI with bulk-action headers and a JSON body of fields and filters returns
 * headers carrying a bulk action id. Second, that bulk action is polled by id, paced by a delay
 * provider, until its status is finished, which yields a response URL. Third, an unauthenticated
 * GET of that URL is parsed as the bulk list result. BulkSearchOperation only builds requests;
 * InvokeAsync drives the steps, and cancellation during polling deletes the bulk action.
 */
using System;
using System.Dynamic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Exceptions;
using CYNOVIA.Clio.Http.Fields;
using CYNOVIA.Clio.Http.Serialization;
using CYNOVIA.Clio.Http.Message;
using CYNOVIA.Clio.Http.Uris;
using static System.ObjectExtensions;

namespace CYNOVIA.Clio.Http.Operations;

/// <summary>
/// Holds the URI configuration and client; the ByFilter overloads let the caller pick the JSON type
/// T to deserialize, defaulting to TJson.
/// </summary>
public class BulkSearchOperation<TKey, TJson>(UriConfiguration Uri, ApiClient Client) where TJson : class
{
	public UriConfiguration Uri { get; } = Uri;
	protected ApiClient Client { get; } = Client;

	public BulkSearchRequestByFilter<TKey, TJson> ByFilter(object? Filter = null)
	{
		return ByFilter<TJson>(Filter);
	}

	public BulkSearchRequestByFilter<TKey, T> ByFilter<T>(object? Filter = null) where T : class
	{
		return new BulkSearchRequestByFilter<TKey, T>(Filter, Uri, Client);
	}

	
}

public class BulkSearchRequestByFilter<TKey, TJson>(
	object? Filter,
	UriConfiguration Uri,
	ApiClient Client) : IRequest<JsonApiResponse<BulkListResponseJson<TJson>>> where TJson : class
{
	protected object? Filter { get; private set; } = Filter;
	protected UriConfiguration Uri { get; private set; } = Uri;
	protected ApiClient Client { get; private set; } = Client;

	/// <summary>
	/// Computed once per closed generic type from TJson's fields, then sent in every initiating
	/// request body.
	/// </summary>
	private static readonly string Fields = FieldExtractor.Default.Extract<TJson>();

	public async Task<JsonApiResponse<BulkListResponseJson<TJson>>> InvokeAsync(
		CancellationToken Token = default)
	{
		// Result returned as is when the first step is cancelled before any headers arrive: empty
		// headers and no JSON.
		var ret = new JsonApiResponse<BulkListResponseJson<TJson>>(new(null), null);
		
		var Headers = await GetBulkActionHeadersAsync(Token);

		if (Headers != null)
		{
			ret = new(Headers, null);
		}

		// With null headers or no id this returns "", so the download below is skipped and only
		// the headers are returned.
		var BulkResultUrl = await GetBulkActionResultUrlAsync(Headers?.BulkAction?.Id,Token);

		
		if (Headers != null && BulkResultUrl.IsNotBlank())
		{
			var Request = Client.UnauthenticatedRequest
				.HttpGet()
				.Uri(BulkResultUrl);

			var ResultJson = await new RawApiResponse<BulkListResponseJson<TJson>>(
					await
						Client.UnauthenticatedSender.SendAsync(Request, Token)
				)
				.AsJsonAsync(Token);

			ret = new(Headers, ResultJson);
		}

		return ret;
	}

	private async Task<Headers.All?> GetBulkActionHeadersAsync(CancellationToken Token)
	{
		Headers.All? ret = null;
		
		// The body joins an empty base, the field list, and the caller's filter merged with
		// Uri.DefaultFilters.
		var Body =
			RequestJson.Empty()
			           + FieldsRequestJson.Create(
				           Fields
			           )
			           + DynamicRequestJson.Create(
				           Filter,
				           Uri.DefaultFilters);

		// Resends the initiating request until headers with a bulk action id arrive; if the token
		// asks to stop first, null is returned.
		while (Token.ShouldContinue() && ret == null)
		{
			var Response = new RawApiResponse<PageItemResponseJson<BulkActionJson>>(
				await
					Client.AuthenticatedSender.SendAsync(
						Client
						      .AuthenticatedRequest
						      .HttpGet()
						      .Uri($"https://{Client.Shard.HostName}{Uri.Base}?{Uri.QueryString}")
						      .SetBulkAction()
						      .SetBulkActionEvents()
						      .JsonContent(Body.GetContent(), ConfiguredJsonSerializers.Http)
		      , Token)
				);

			if (Response.Headers.BulkAction.Id != null)
			{
				ret = Response.Headers;
				break;
			}
			try
			{
				// Without an id the body is read so that an error response surfaces as an
				// exception; if no exception occurs, the loop sends the request again.
				var Json =
					await
						Response
							.AsJsonResponseAsync()
							.AsJsonAsync()
							.AsJsonOrExceptionAsync(true);
				
				// A 403 with no JSON body becomes an AccessDeniedException, so it skips the
				// delayed catch below.
				if (Json == null && Response.Message.StatusCode == System.Net.HttpStatusCode.Forbidden)
				{
					throw new AccessDeniedException(new ErrorJson()
					{
						Type = AccessDeniedException.Type,
						Message = "A bug in the Clio API failed this response without returning any actual error."
					});
				}
			}
			catch (AccessDeniedException e)
			{
				Ignore(e);
				// Access denial is rethrown at once, with no delay.
				throw;
			}
			catch (Exception e)
			{
				//https://developers.clio.com/api-docs/api-reference/#bulk-actions-process-bulk-action-request
				//"processing delay of up to 5 seconds"
				Ignore(e);
				// Any other exception waits 5 s, cut short if Token is cancelled, and is then
				// rethrown to the caller.
				await Task.Delay(5000, Token);
				throw;
			}
		}

		return ret;
	}

	private async Task<string> GetBulkActionResultUrlAsync(long? PotentialBulkActionId, CancellationToken Token)
	{
		string ret = "";
		
		if (PotentialBulkActionId is { } BulkActionId)
		{
			// A fresh provider for each polling run; it is fed every fetched bulk action in turn.
			var DelayProvider = BulkSearchDelayFactories.Default.Create();

			var IsRunning = true;

			while (IsRunning)
			{
				var BulkAction = await Client.BulkActions.GetItem.WithId(BulkActionId)
					             .AsJsonOrExceptionAsync(true, Token)
					             .AsDataAsync();

				// The wait comes before the token check, so a cancellation during the wait still
				// leads to cleanup.
				await DelayProvider.NextAsync(BulkAction, Token);

				// On stop the bulk action is deleted on the server and "" is returned.
				if (Token.ShouldStop())
				{
					IsRunning = false;
					
					 
					Ignore(
						await
							Client.BulkActions.DeleteItem.WithId(
								      BulkActionId
					      )
					      .AsJsonAsync(Token)
					);
					break;
				}

				// A finished status ends polling; if Response_Url is null, ret stays "".
				if ((BulkAction?.Status).IsFinished())
				{
					IsRunning = false;
					ret = BulkAction?.Response_Url ?? ret;
				}
			}
		}
		

		return ret;
	}
}
