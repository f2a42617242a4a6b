/*
 * Builds document download requests. It keeps the document-specific cached endpoint and endpoint
 * so WithId can pass them, with the shared table, to each new DownloadDocumentCachedRequest.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;

namespace CYNOVIA.Clio.Caching.Operations
{
	public class DownloadDocumentCachedOperation : CachedOperation<long, DocumentJson, DocumentStorage>
	{
		protected DocumentCachedEndpoint DocumentCachedEndpoint { get; private set; }
		protected DocumentEndpoint DocumentEndpoint { get; private set; }

		public DownloadDocumentCachedOperation(
			DocumentCachedEndpoint CachedEndpoint,
			DocumentEndpoint Endpoint,
			TableAccessor<long, DocumentJson, DocumentStorage> Table
			) : base(CachedEndpoint, Endpoint, Table)
		{
			this.DocumentCachedEndpoint = CachedEndpoint;
			this.DocumentEndpoint = Endpoint;
		}
		
		/// <summary>
		/// DocumentVersionId defaults to null and is passed along with the document id unchanged.
		/// </summary>
		public DownloadDocumentCachedRequest WithId(long DocumentId, long? DocumentVersionId = null)
		{
			return new(DocumentId, DocumentVersionId, DocumentCachedEndpoint, DocumentEndpoint, Table);
		}
	}
}
