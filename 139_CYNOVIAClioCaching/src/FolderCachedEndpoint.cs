/*
 * Takes the concrete FolderEndpoint instead of the generic Endpoint, yet adds no members; the base
 * gets it as-is with the accessor.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class FolderCachedEndpoint : CachedEndpoint<long, FolderJson, FolderStorage> {
    public FolderCachedEndpoint(CachedApiClient ApiClient, FolderEndpoint Endpoint, TableAccessor<long, FolderJson, FolderStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
