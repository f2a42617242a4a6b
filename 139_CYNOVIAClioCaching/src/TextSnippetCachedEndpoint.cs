/*
 * Specializes CachedEndpoint for long keys with TextSnippetJson and TextSnippetStorage; it
 * declares nothing else, and the constructor forwards its three arguments to the base.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class TextSnippetCachedEndpoint : CachedEndpoint<long, TextSnippetJson, TextSnippetStorage> {
    public TextSnippetCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, TextSnippetJson> Endpoint, TableAccessor<long, TextSnippetJson, TextSnippetStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
