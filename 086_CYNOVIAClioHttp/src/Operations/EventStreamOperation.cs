/*
 * Builds event-stream requests for one endpoint, and each request shares the endpoint's URI
 * configuration and client. ByEventToken makes a request for a single page from a known token.
 * Create wires a paging request to two callbacks: a bulk search by filter that yields the first
 * token, and ByEventToken for each later page. The non-generic overloads use the default JSON type
 * TJson.
 */
#nullable enable
using System;
using System.Net.Http;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations
{
	public class EventStreamOperation<TKey, TJson>
		where TJson : class
	{
		public UriConfiguration Uri { get; }
		protected ApiClient Client { get; }

		protected BulkSearchOperation<TKey, TJson> BulkSearch { get; private set; }


		public EventStreamOperation(UriConfiguration Uri, ApiClient Client, BulkSearchOperation<TKey, TJson> BulkSearch)
		{
			this.Uri		= Uri;
			this.Client		= Client;
			this.BulkSearch	= BulkSearch;
		}

		public EventStreamRequestByEventToken<TJson> ByEventToken(string EventToken)
		{
			return this.ByEventToken<TJson>(
				EventToken
			);
		}

		public EventStreamRequestByEventToken<T> ByEventToken<T>(string EventToken)
			where T : class
		{
			return new EventStreamRequestByEventToken<T>(
				EventToken,
				Uri,
				Client
			);
		}

		public EventStreamRequest<TKey, TJson> Create()
		{
			return this.Create<TJson>();
		}

		public EventStreamRequest<TKey, T> Create<T>()
			where T : class
		{
			// The lambdas capture this operation, so page requests are built lazily, one per
			// token, while the stream is enumerated.
			return new EventStreamRequest<TKey, T>(
				Uri,
				Client,
				Request => BulkSearch.ByFilter<T>(Request),
				PageToken => this.ByEventToken<T>(PageToken)
			);
		}
	}
}
