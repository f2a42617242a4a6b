/*
 * Factory that binds the stored URI configuration and client to an import detail error id,
 * producing a DownloadImportDetailErrorRequest without sending a request.
 */
using System;
using CYNOVIA.Clio.Http.Uris;
using CYNOVIA.Clio.Http.Serialization;

namespace CYNOVIA.Clio.Http.Operations
{
    public class DownloadImportDetailErrorOperation<TJson> where TJson : class

    {
        protected UriConfiguration Uri { get; private set; }
        protected ApiClient Client { get; private set; }

        public DownloadImportDetailErrorOperation(UriConfiguration Uri, ApiClient Client)
        {
            this.Uri = Uri;
            this.Client = Client;
        }

        /// <summary>
        /// Uses TJson as the response type. Call the generic overload to choose another.
        /// </summary>
        public DownloadImportDetailErrorRequest<TJson> WithId(Int64 ImportDetailErrorId)
        {
            return this.WithId<TJson>(ImportDetailErrorId);
        }

        public DownloadImportDetailErrorRequest<T> WithId<T>(Int64 ImportDetailErrorId) where T : class
        {
            return new DownloadImportDetailErrorRequest<T>(ImportDetailErrorId, Uri, Client);
        }
    }
}
