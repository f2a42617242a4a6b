/*
 * Fetches one page of an endpoint's events by event token. The fields extracted from TJson, a
 * page-token filter and the endpoint's default filters are merged and sent as a JSON body on a GET
 * to the endpoint's /events path. The reply is wrapped for typed JSON reading.
 */
#nullable enable
using System;
using System.Dynamic;
using System.Net.Http;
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
	public class EventStreamRequestByEventToken<TJson> : IRequest<RawApiResponse<PageListResponseJson<EventJson<TJson>>>>
		where TJson : class
	{
		public string PageToken { get; private set; }
		protected UriConfiguration Uri { get; private set; }
		protected ApiClient Client { get; private set; }

		/// <summary>
		/// Static fields of a generic class exist once per type argument, so the field list is
		/// extracted once for each TJson.
		/// </summary>
		static readonly string Fields = FieldExtractor.Default.Extract<TJson>();

		public EventStreamRequestByEventToken(string PageToken, UriConfiguration Uri, ApiClient Client)
		{
			this.PageToken	= PageToken;
			this.Uri		= Uri;
			this.Client		= Client;
		}

		public async Task<RawApiResponse<PageListResponseJson<EventJson<TJson>>>> InvokeAsync(CancellationToken Token = default)
		{
			var request			= RequestJson.Empty()
								+ FieldsRequestJson.Create(Fields)
								+ FilterRequests.Page_Token(this.PageToken)
								+ this.Uri.DefaultFilters;

			var httpRequest		= this.Client.AuthenticatedRequest
								.HttpGet()
								.Uri($"https://{this.Client.Shard.HostName}{this.Uri.Base}/events?{this.Uri.QueryString}")
								.JsonContent(request.GetContent<ExpandoObject>(), ConfiguredJsonSerializers.Http);

			var message			= await this.Client.AuthenticatedSender.SendAsync(httpRequest, Token).DefaultAwait();
			var data			= new RawApiResponse<PageListResponseJson<EventJson<TJson>>>(message);

			return data;
		}
	}
}
