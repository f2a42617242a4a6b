/*
 * Downloads a document template in two steps. InvokeAsync sends an authenticated GET to
 * {Base}/{DocumentTemplateId}/download with the TJson field list, and AsUriAsync checks that
 * response for errors and returns its Location header. AsStreamAsync fetches that location with
 * the unauthenticated client and returns Stream.Null when there is no location. AsBytesAsync
 * buffers the result into an array.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using System.Threading;
using CYNOVIA.Clio.Http.Operations;
using CYNOVIA.Clio.Http.Serialization;
using CYNOVIA.Clio.Http.Uris;
using CYNOVIA.Clio.Http.Fields;
using System.IO;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations
{
    public class DownloadDocumentTemplateRequest<TJson>
        : IRequest<RawApiResponse<PageItemResponseJson<TJson>>>, IAsStreamAsync where TJson
        : class
    {
        public Int64 DocumentTemplateId { get; private set; }
        protected UriConfiguration Uri { get; private set; }
        protected ApiClient Client { get; private set; }

        public DownloadDocumentTemplateRequest(Int64 DocumentTemplateId, UriConfiguration Uri, ApiClient Client)
        {
            this.DocumentTemplateId = DocumentTemplateId;
            this.Uri = Uri;
            this.Client = Client;
        }

        /// <summary>
        /// Extracted once for each TJson and shared across instances.
        /// </summary>
        private static readonly string Fields = FieldExtractor.Default.Extract<TJson>();

        public async Task<RawApiResponse<PageItemResponseJson<TJson>>> InvokeAsync(CancellationToken Token = new CancellationToken())
        {
            RequestJson bodyParams = RequestJson.Empty();

            bodyParams += (RequestJson)FieldsRequestJson.Create(Fields);
            // The JSON body carries only the field list. Unlike document downloads, no version or
            // deleted-item filters are sent.
            var request = Client.AuthenticatedRequest.HttpGet().Uri($"https://{Client.Shard.HostName}{Uri.Base}/{DocumentTemplateId}/download?{Uri.QueryString}").JsonContent(bodyParams.GetContent(), ConfiguredJsonSerializers.Http);
            var originalResponse = await Client.AuthenticatedSender.SendAsync(request, Token).DefaultAwait();

            return new RawApiResponse<PageItemResponseJson<TJson>>(originalResponse);
        }

        public virtual async Task<System.Uri> AsUriAsync(Boolean ThrowOnException = true, CancellationToken Token = new CancellationToken())
        {
            var response = await InvokeAsync(Token).AsJsonResponseAsync(Token).DefaultAwait();
            // Reading the response as JSON here only raises an error when ThrowOnException is
            // true. The returned value is the Location header of this first response.
            response.Message.AsJsonOrException(ThrowOnException).Ignore();
            return response.Headers.Response.Location;
        }

        /// <summary>
        /// If an error occurs while communicating with Clio's API, the thrown exception
        /// will contain fields describing that transation error.
        /// </summary>
        public virtual async Task<Stream> AsStreamAsync(Boolean ThrowOnException = true, CancellationToken Token = new CancellationToken())
        {
            Stream ret = Stream.Null;
            var downloadLocation = await AsUriAsync(ThrowOnException, Token).DefaultAwait();

            if (downloadLocation != null)
            {
                // The follow-up request goes out without authentication, and no Range header is
                // ever added here, so the whole template is fetched.
                var downloadRequest = Client.UnauthenticatedRequest.HttpGet().Uri(downloadLocation);
                var result = await Client.UnauthenticatedSender.SendAsync(downloadRequest, Token).DefaultAwait();
                // An error status of this second response throws when ThrowOnException is true;
                // otherwise the body is returned as is.
                if (ThrowOnException)
                {
                    result.EnsureSuccessStatusCode();
                }
                ret = await result.Content.ReadAsStreamAsync(Token).DefaultAwait();
            }

            return ret;
        }

        /// <summary>
        /// Reads the entire stream into memory, so large templates produce equally large arrays.
        /// </summary>
        public virtual async Task<byte[]> AsBytesAsync(Boolean ThrowOnException = true, CancellationToken Token = new CancellationToken())
        {
            return (await AsStreamAsync(ThrowOnException, Token).DefaultAwait()).ReadAllBytes();
        }
    }
}
