/*
 * Factory that combines the stored URI configuration and client with a template id to build a
 * DownloadDocumentTemplateRequest, without sending anything.
 */
using System;
using CYNOVIA.Clio.Http.Uris;
using CYNOVIA.Clio.Http.Serialization;

namespace CYNOVIA.Clio.Http.Operations
{
    public class DownloadDocumentTemplateOperation<TJson> where TJson : class

    {
        protected UriConfiguration Uri { get; private set; }
        protected ApiClient Client { get; private set; }

        public DownloadDocumentTemplateOperation(UriConfiguration Uri, ApiClient Client)
        {
            this.Uri = Uri;
            this.Client = Client;
        }

        /// <summary>
        /// Keeps TJson as the response type. The generic overload lets a caller choose another.
        /// </summary>
        public DownloadDocumentTemplateRequest<TJson> WithId(Int64 DocumentTemplateId)
        {
            return this.WithId<TJson>(DocumentTemplateId);
        }

        public DownloadDocumentTemplateRequest<T> WithId<T>(Int64 DocumentTemplateId) where T : class
        {
            return new DownloadDocumentTemplateRequest<T>(DocumentTemplateId, Uri, Client);
        }
    }
}
