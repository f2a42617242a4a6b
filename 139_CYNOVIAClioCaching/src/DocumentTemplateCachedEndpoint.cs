/*
 * Specializes CachedEndpoint for long-keyed DocumentTemplateJson and DocumentTemplateStorage and
 * adds a DownloadItem operation sharing this instance, the endpoint and the table accessor.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class DocumentTemplateCachedEndpoint : CachedEndpoint<long, DocumentTemplateJson, DocumentTemplateStorage> {
    public DownloadDocumentTemplateCachedOperation DownloadItem { get; private set; }

    /// <summary>
    /// Requires the concrete DocumentTemplateEndpoint so the download operation receives that type;
    /// DownloadItem is assigned only after the base constructor finishes.
    /// </summary>
    public DocumentTemplateCachedEndpoint(CachedApiClient ApiClient, DocumentTemplateEndpoint Endpoint, TableAccessor<long, DocumentTemplateJson, DocumentTemplateStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
      this.DownloadItem = new DownloadDocumentTemplateCachedOperation(this, Endpoint, TableAccessor);
    }
  }
}
