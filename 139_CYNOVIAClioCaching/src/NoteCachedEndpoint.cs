/*
 * Binds CachedEndpoint to long keys, NoteJson and NoteStorage; the constructor forwards its API
 * client, endpoint and table accessor to the base.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class NoteCachedEndpoint : CachedEndpoint<long, NoteJson, NoteStorage> {
    public NoteCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, NoteJson> Endpoint, TableAccessor<long, NoteJson, NoteStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
