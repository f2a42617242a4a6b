/*
 * Downloads a document in two steps. InvokeAsync sends an authenticated GET to
 * {Base}/{DocumentId}/download carrying fields, a version filter and an include-deleted flag, and
 * AsUriAsync takes the Location header from that response. AsStreamAsync then fetches that
 * location with the unauthenticated client, optionally limited to a byte range, and AsBytesAsync
 * reads the whole stream into memory. AsPartitionsAsync splits a range into pieces and downloads
 * each one through a new request with explicit bounds, so a large document arrives as a sequence
 * of arrays.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using CYNOVIA.Clio.Http.Operations;
using CYNOVIA.Clio.Http.Serialization;
using CYNOVIA.Clio.Http.Uris;
using CYNOVIA.Clio.Http.Fields;
using CYNOVIA.Clio.Entities.Json;



namespace CYNOVIA.Clio.Http.Operations
{
    public class DownloadDocumentRequest<TJson>
        : IRequest<RawApiResponse<PageItemResponseJson<TJson>>>, IAsStreamAsync where TJson
        : class
    {
        public Int64 DocumentId { get; private set; }

        public Int64? DocumentVersionId { get; private set; }

        public Int64? First_Byte { get; private set; }

        public Int64? Last_Byte { get; private set; }

        public DocumentPartitionerProvider DocumentPartitionerProvider { get; private set; }
        
        protected UriConfiguration Uri { get; private set; }
        protected ApiClient Client { get; private set; }

        public DownloadDocumentRequest(Int64 DocumentId, Int64? DocumentVersionId, Int64? First_Byte, Int64? Last_Byte, DocumentPartitionerProvider DocumentPartitionerProvider, UriConfiguration Uri, ApiClient Client)
        {
            this.DocumentId = DocumentId;
            this.DocumentVersionId = DocumentVersionId;
            this.First_Byte = First_Byte;
            this.Last_Byte = Last_Byte;
            // Null falls back to the shared default provider, so AsPartitionsAsync can call
            // CreatePartitioner without a null check.
            this.DocumentPartitionerProvider = DocumentPartitionerProvider ?? CYNOVIA.Clio.Http.Operations.DocumentPartitionerProvider.Default;
            this.Uri = Uri;
            this.Client = Client;
        }

        /// <summary>
        /// Evaluated once for each TJson and reused by every request of that type.
        /// </summary>
        private static readonly string Fields = FieldExtractor.Default.Extract<TJson>();

        public async Task<RawApiResponse<PageItemResponseJson<TJson>>> InvokeAsync(CancellationToken Token = new CancellationToken())
        {
            RequestJson bodyParams = RequestJson.Empty();

            bodyParams += (RequestJson)FieldsRequestJson.Create(Fields);

            // The nullable DocumentVersionId is passed as is, and deleted documents are included
            // as well.
            bodyParams += (RequestJson)DocumentVersionIdFilterRequestJson.Create(DocumentVersionId);
            bodyParams += (RequestJson)FilterRequests.Include_Deleted(true);

            var request = Client.AuthenticatedRequest.HttpGet().Uri($"https://{Client.Shard.HostName}{Uri.Base}/{DocumentId}/download?{Uri.QueryString}").JsonContent(bodyParams.GetContent(), ConfiguredJsonSerializers.Http);
            var originalResponse = await Client.AuthenticatedSender.SendAsync(request, Token).DefaultAwait();

            return new RawApiResponse<PageItemResponseJson<TJson>>(originalResponse);
        }

        public virtual async Task<System.Uri> AsUriAsync(Boolean ThrowOnException = true, CancellationToken Token = new CancellationToken())
        {
            var response = await InvokeAsync(Token).AsJsonResponseAsync(Token).DefaultAwait();
            // The JSON body is checked only so that an error can throw. The useful result is the
            // Location header of this first response.
            response.Message.AsJsonOrException(ThrowOnException).Ignore();
            return response.Headers.Response.Location;
        }

        /// <summary>
        /// If an error occurs while communicating with Clio's API, the thrown exception
        /// will contain fields describing that transation error.
        /// </summary>
        public virtual async Task<Stream> AsStreamAsync(Boolean ThrowOnException = true,
            CancellationToken Token = new CancellationToken())
        {
            Stream ret = Stream.Null;
            var downloadLocation = await AsUriAsync(ThrowOnException,Token).DefaultAwait();

            // Without a location there is nothing to fetch, and the method returns Stream.Null.
            if (downloadLocation != null)
            {
                //if just a part of the document is requested, add the partition informtion
                var downloadRequest = Client.UnauthenticatedRequest.HttpGet().Uri(downloadLocation);
                // The Range header is sent only when both bounds are present, non-negative and in
                // order. For First_Byte 10 and Last_Byte 5 no header is added, and the full
                // document is requested.
                if (First_Byte.HasValue
                    && Last_Byte.HasValue
                    && First_Byte.Value >= 0 && Last_Byte.Value >= 0
                    && First_Byte.Value <= Last_Byte.Value)
                {
                    // Both bounds go into the header as given, for example bytes=0-1023 for
                    // First_Byte 0 and Last_Byte 1023.
                    downloadRequest = downloadRequest.MessageHeaders("Range", $"bytes={First_Byte.Value}-{Last_Byte.Value}");
                }

                var result = await Client.UnauthenticatedSender.SendAsync(downloadRequest, Token).DefaultAwait();
                // An error status of this second request throws when ThrowOnException is true;
                // otherwise the stream is returned whatever the status.
                if (ThrowOnException)
                {
                    result.EnsureSuccessStatusCode();
                }
                ret = await result.Content.ReadAsStreamAsync(Token).DefaultAwait();
            }

            return ret;
        }

        /// <summary>
        /// If an error occurs while communicating with Clio's API, the thrown exception
        /// will contain fields describing that transation error.
        /// </summary>
        public virtual async Task<byte[]> AsBytesAsync(Boolean ThrowOnException = true, CancellationToken Token = new CancellationToken())
        {
            // The whole stream is buffered into one array, so the result is as large as the
            // downloaded content.
            return (await AsStreamAsync(ThrowOnException, Token).DefaultAwait()).ReadAllBytes();
        }

        /// <summary>
        /// maximum size of the byte array when documents are returned in partitions - when fewer bytes are requested (by <see cref="First_Byte"/> and <see cref="Last_Byte"/>) smaller arrays will be returned from the enumerator
        /// </summary>
        public virtual async IAsyncEnumerable<byte[]> AsPartitionsAsync(Boolean ThrowOnException = true, [EnumeratorCancellation] CancellationToken Token = new CancellationToken())
        {
            // These local copies are filled in from the document's metadata when any of the three
            // is missing. The request's own properties stay unchanged.
            var startFrom = First_Byte;
            var endWith = Last_Byte;
            var versionId = DocumentVersionId;
            if (!startFrom.HasValue || !endWith.HasValue || !versionId.HasValue)
            {
                //first load some info about the document from CLIO
                var document = await Client.Documents.GetItem
                    .WithId(DocumentId)
                    .AsJsonOrExceptionAsync(ThrowOnException)
                    .AsDataAsync()
                    .DefaultAwait();

                // With no document, missing values stay missing, and the check below yields
                // nothing.
                if(document != null)
                {
                    // Explicit arguments win. Only absent values come from the latest version,
                    // with the start defaulting to 0 and the end to that version's size.
                    versionId = versionId ?? document.Latest_Document_Version?.Id;
                    startFrom = startFrom ?? 0;
                    endWith = endWith ?? document.Latest_Document_Version?.Size;
                }
            }

            // Partitioning goes ahead only when the start, end and version are all known.
            if (startFrom.HasValue && endWith.HasValue && versionId.HasValue)
            {

                var startAt = startFrom.Value;
                var endAt = endWith.Value;
                // The partitioner receives the span length, endAt minus startAt, so the ranges it
                // produces are relative to zero.
                var rangeCount = DocumentPartitionerProvider.CreatePartitioner((endAt - startAt)).PartitionRanges();

                foreach (var rangeInfo in rangeCount)
                {
                    // Relative ranges are shifted by startAt. With startAt 100 and a range of 0 to
                    // 99, the piece requested is bytes 100 to 199.
                    var rangeStart = startAt + rangeInfo.Start;
                    var rangeEnd = startAt + rangeInfo.End;
                    // Each piece goes through a fresh request with the resolved version and
                    // bounds, so AsStreamAsync adds a Range header whenever those bounds pass its
                    // check.
                    yield return await Client.Documents.DownloadItem.WithId(DocumentId, versionId, rangeStart, rangeEnd).AsBytesAsync(ThrowOnException, Token).DefaultAwait();
                }
            }
        }
    }
}
