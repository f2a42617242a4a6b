/*
 * Turns an endpoint's event stream into an async sequence of pages. A bulk search that excludes
 * every id supplies the first token from its response headers. Each page is then fetched through
 * the EventStream callback and yielded. The token advances only when a page has data and carries a
 * nonblank next token, so an empty page makes the next request poll the same position.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Exceptions;
using CYNOVIA.Clio.Http.Fields;
using CYNOVIA.Clio.Http.Uris;
using CYNOVIA.Clio.Http.Serialization;
using CYNOVIA.Clio.Http.Context;

namespace CYNOVIA.Clio.Http.Operations
{
	public class EventStreamRequest<TKey, TJson> : IEnumeratePagesAsync<EventJson<TJson>>
		where TJson : class
	{
		protected UriConfiguration Uri { get; private set; }
		protected ApiClient Client { get; private set; }

		protected Func<RequestJson, BulkSearchRequestByFilter<TKey, TJson>> BulkSearch { get; private set; }
		protected Func<string, EventStreamRequestByEventToken<TJson>> EventStream { get; private set; }

		public EventStreamRequest(UriConfiguration Uri, ApiClient Client, Func<RequestJson, BulkSearchRequestByFilter<TKey, TJson>> BulkSearch, Func<string, EventStreamRequestByEventToken<TJson>> EventStream)
		{
			this.Uri			= Uri;
			this.Client			= Client;
			this.BulkSearch		= BulkSearch;
			this.EventStream	= EventStream;
		}

		async Task<string> GetEventTokenAsync(CancellationToken Token)
		{
			// Only the event token in the response headers is used, so the filter excludes all
			// ids.
			var request		= RequestJson.Empty()
							+ FilterRequests.Exclude_All_Ids()
							+ this.Uri.DefaultFilters;

			var response	= await this.BulkSearch(request).InvokeAsync(Token).DefaultAwait();
			var token		= response.Headers.Events.Token;
			
			// A blank token means the endpoint has no event stream.
			if (token.IsBlank())
			{
				throw new EventStreamNotImplementedException();
			}

			return token;
		}

		/// <summary>
		/// EnumeratorCancellation lets a token passed through WithCancellation reach the initial
		/// search and every page request.
		/// </summary>
		public async IAsyncEnumerable<PageListResponseJson<EventJson<TJson>>?> EnumeratePagesAsync(bool ThrowOnException = true, [System.Runtime.CompilerServices.EnumeratorCancellationAttribute] CancellationToken Token = default)
		{
			bool abortLoop			= false;
			PageListResponseJson<EventJson<TJson>>? response;

			string pageToken = await GetEventTokenAsync(Token).DefaultAwait();

			do
			{
				response			= null;

				var responseWrapper	= await this.EventStream(pageToken).AsJsonResponseAsync(Token).DefaultAwait();

				response			= responseWrapper?.Message;

				// If the wrapper or its message is null, nothing is yielded and the loop retries
				// with the same token.
				if (response is not null)
				{
					// An error page either throws or is yielded once, and then enumeration stops.
					if (response.Error is not null)
					{
						if (ThrowOnException)	{ throw response.Error.ToException(); }

						yield return response;
						abortLoop	= true;
					}
					else
					{
						yield return response;

						// If Data is null or empty, or the header token is blank, pageToken is
						// kept and the same page is asked for again.
						if (response.Data?.Length > 0)
						{
							var newToken	= responseWrapper!.Headers.Events.Token;

							if (newToken is not null && newToken.IsNotBlank())
							{
								pageToken	= newToken;
							}
						}
					}
				}
			}
			// abortLoop becomes true only after an error page, so on success the caller ends
			// enumeration by breaking or cancelling.
			while (
				(abortLoop == false)
			);
		}
	}
}
