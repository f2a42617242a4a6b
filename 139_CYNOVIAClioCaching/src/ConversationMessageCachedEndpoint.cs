using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  /// <summary>
  /// Caches conversation messages keyed by a long id, with only the shared base operations.
  /// </summary>
  public class ConversationMessageCachedEndpoint : CachedEndpoint<long, ConversationMessageJson, ConversationMessageStorage> {
    public ConversationMessageCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, ConversationMessageJson> Endpoint, TableAccessor<long, ConversationMessageJson, ConversationMessageStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
