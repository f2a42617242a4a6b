using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  /// <summary>
  /// Caches conversations keyed by a long id, with only the shared base operations.
  /// </summary>
  public class ConversationCachedEndpoint : CachedEndpoint<long, ConversationJson, ConversationStorage> {
    public ConversationCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, ConversationJson> Endpoint, TableAccessor<long, ConversationJson, ConversationStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
