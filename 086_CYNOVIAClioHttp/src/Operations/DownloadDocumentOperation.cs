/*
 * Factory that pairs a stored URI configuration and API client with a document id to create a
 * DownloadDocumentRequest. It sends nothing itself.
 */
using System;
using CYNOVIA.Clio.Http.Uris;
using CYNOVIA.Clio.Http.Serialization;

namespace CYNOVIA.Clio.Http.Operations
{
    public class DownloadDocumentOperation<TJson> where TJson : class
    {
        protected UriConfiguration Uri { get; private set; }
        protected ApiClient Client { get; private set; }

        public DownloadDocumentOperation(UriConfiguration Uri, ApiClient Client)
        {
            this.Uri = Uri;
            this.Client = Client;
        }

        /// <summary>
        /// Shortcut that keeps the operation's own TJson as the response type. Every optional
        /// argument passes through unchanged to the generic overload.
        /// </summary>
        public DownloadDocumentRequest<TJson> WithId(Int64 DocumentId, Int64? DocumentVersionId = null, Int64? First_Byte = null, Int64? Last_Byte = null, DocumentPartitionerProvider DocumentPartitionerProvider = null)
        {
            return this.WithId<TJson>(DocumentId, DocumentVersionId, First_Byte, Last_Byte, DocumentPartitionerProvider);
        }

        /// <summary>
        /// Lets the caller pick a different response type T while reusing the same URI and client.
        /// A null partitioner provider is replaced with the default by the request's constructor.
        /// </summary>
        public DownloadDocumentRequest<T> WithId<T>(Int64 DocumentId, Int64? DocumentVersionId = null, Int64? First_Byte = null, Int64? Last_Byte = null, DocumentPartitionerProvider DocumentPartitionerProvider = null) where T : class
        {
            return new DownloadDocumentRequest<T>(DocumentId, DocumentVersionId, First_Byte, Last_Byte, DocumentPartitionerProvider, Uri, Client);
        }
    }
}
