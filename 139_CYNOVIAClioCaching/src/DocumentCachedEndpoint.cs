/*
 * Specializes CachedEndpoint for long-keyed DocumentJson and DocumentStorage and adds two extra
 * operations, DownloadItem and UploadItem, which each receive this endpoint, the concrete
 * DocumentEndpoint and the shared table accessor.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class DocumentCachedEndpoint : CachedEndpoint<long, DocumentJson, DocumentStorage> {
    public DownloadDocumentCachedOperation DownloadItem { get; private set; }

    public UploadDocumentCachedOperation UploadItem { get; private set; }

    /// <summary>
    /// Takes DocumentEndpoint instead of the generic Endpoint so both operations get that concrete
    /// type; they are created only after the base constructor has run.
    /// </summary>
    public DocumentCachedEndpoint(CachedApiClient ApiClient, DocumentEndpoint Endpoint, TableAccessor<long, DocumentJson, DocumentStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
      this.DownloadItem = new DownloadDocumentCachedOperation(this, Endpoint, TableAccessor);
      this.UploadItem = new UploadDocumentCachedOperation(this, Endpoint, TableAccessor);
    }
  }
}
