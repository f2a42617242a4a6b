/*
 * Binds CachedEndpoint to long keys, DocumentCategoryJson and DocumentCategoryStorage; the
 * constructor simply forwards its three arguments to the base and declares nothing further.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class DocumentCategoryCachedEndpoint : CachedEndpoint<long, DocumentCategoryJson, DocumentCategoryStorage> {
    public DocumentCategoryCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, DocumentCategoryJson> Endpoint, TableAccessor<long, DocumentCategoryJson, DocumentCategoryStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
