/*
 * Fetches a bill's HTML preview from the API. InvokeAsync sends one authenticated GET to
 * {Base}/{BillId}/preview on the client's shard host, with a JSON body listing the fields of
 * TJson, and wraps the raw response without reading it. AsStreamAsync calls InvokeAsync and
 * returns the body as a stream on a success status. Otherwise it sends the response through the
 * JSON error path, which throws when ThrowOnException is true.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Net.Http;
using System.Threading;
using CYNOVIA.Clio.Http.Operations;
using CYNOVIA.Clio.Http.Serialization;
using CYNOVIA.Clio.Http.Uris;
using CYNOVIA.Clio.Http.Fields;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations
{
    public class DownloadBillRequestAsHtml<TJson>
        : IRequest<RawApiResponse<PageItemResponseJson<TJson>>>, IAsStreamAsync where TJson
        : class
    {
        public Int64 BillId { get; private set; }
        protected UriConfiguration Uri { get; private set; }
        protected ApiClient Client { get; private set; }

        public DownloadBillRequestAsHtml(Int64 BillId, UriConfiguration Uri, ApiClient Client)
        {
            this.BillId = BillId;
            this.Uri = Uri;
            this.Client = Client;
        }

        /// <summary>
        /// Computed once for each closed generic type, so every TJson has its field list extracted
        /// a single time and shared by all instances.
        /// </summary>
        private static readonly string Fields = FieldExtractor.Default.Extract<TJson>();

        public async Task<RawApiResponse<PageItemResponseJson<TJson>>> InvokeAsync(CancellationToken Token = new CancellationToken())
        {
            RequestJson bodyParams = RequestJson.Empty();

            bodyParams += (RequestJson)FieldsRequestJson.Create(Fields);
            var request = Client.AuthenticatedRequest.HttpGet().Uri($"https://{Client.Shard.HostName}{Uri.Base}/{BillId}/preview?{Uri.QueryString}").JsonContent(bodyParams.GetContent(), ConfiguredJsonSerializers.Http);
            var originalResponse = await Client.AuthenticatedSender.SendAsync(request, Token).DefaultAwait();

            return new RawApiResponse<PageItemResponseJson<TJson>>(originalResponse);
        }
        /// <summary>
        /// Assumes the successful response results in an HTML Stream; thus ignoring JSON result. 
        /// If an error occurs while communicating with Clio's API, the thrown exception
        /// will contain fields describing that transation error.
        /// </summary>
        public virtual async Task<Stream> AsStreamAsync(Boolean ThrowOnException = true, CancellationToken Token = new CancellationToken())
        {
            // Stream.Null is what comes back when the status is not a success and the error path
            // does not throw, so callers get an empty stream rather than null.
            Stream ret = Stream.Null;
            var originalResponse = await InvokeAsync(Token).DefaultAwait();

            if (originalResponse.Headers.Response.StatusCode.IsSuccess())
            {
                ret = await originalResponse.Message.Content.ReadAsStreamAsync(Token).DefaultAwait();
            }
            else
            {
                (await originalResponse.AsJsonOrExceptionAsync(ThrowOnException, Token).DefaultAwait()).Ignore();
            }

            return ret;
        }
    }
}
