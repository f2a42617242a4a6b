/*
 * Specializes CachedEndpoint for long keys with DocumentCommentJson and DocumentCommentStorage;
 * all behavior is inherited, and the constructor passes its three arguments straight through.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class DocumentCommentCachedEndpoint : CachedEndpoint<long, DocumentCommentJson, DocumentCommentStorage> {
    public DocumentCommentCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, DocumentCommentJson> Endpoint, TableAccessor<long, DocumentCommentJson, DocumentCommentStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
