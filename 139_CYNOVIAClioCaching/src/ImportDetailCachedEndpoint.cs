/*
 * Specializes CachedEndpoint for long-keyed ImportDetailJson and ImportDetailStorage and adds five
 * operations: upload, start, stop, undo and error download. Each one is built from the same three
 * objects: this endpoint, the concrete ImportDetailEndpoint and the shared table accessor, so they
 * work against one endpoint and one table. Their private setters mean these properties are only
 * assigned here.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class ImportDetailCachedEndpoint : CachedEndpoint<long, ImportDetailJson, ImportDetailStorage> {
    public UploadImportDetailCachedOperation UploadItem { get; private set; }

    public StartImportDetailCachedOperation StartItem { get; private set; }

    public StopImportDetailCachedOperation StopItem { get; private set; }

    public UndoImportDetailCachedOperation UndoItem { get; private set; }

    public DownloadImportDetailErrorCachedOperation DownloadError { get; private set; }

    /// <summary>
    /// Requires ImportDetailEndpoint rather than the generic Endpoint so every operation receives
    /// that concrete type; the five are created in sequence after the base constructor has
    /// returned.
    /// </summary>
    public ImportDetailCachedEndpoint(CachedApiClient ApiClient, ImportDetailEndpoint Endpoint, TableAccessor<long, ImportDetailJson, ImportDetailStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
      this.UploadItem = new UploadImportDetailCachedOperation(this, Endpoint, TableAccessor);
      this.StartItem = new StartImportDetailCachedOperation(this, Endpoint, TableAccessor);
      this.StopItem = new StopImportDetailCachedOperation(this, Endpoint, TableAccessor);
      this.UndoItem = new UndoImportDetailCachedOperation(this, Endpoint, TableAccessor);
      this.DownloadError = new DownloadImportDetailErrorCachedOperation(this, Endpoint, TableAccessor);
    }
  }
}
