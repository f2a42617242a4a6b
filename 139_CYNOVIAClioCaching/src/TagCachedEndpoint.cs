/*
 * Unlike the other endpoints here, this one uses string keys, so the endpoint and table accessor
 * must both be keyed by string too.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class TagCachedEndpoint : CachedEndpoint<string, TagJson, TagStorage> {
    public TagCachedEndpoint(CachedApiClient ApiClient, Endpoint<string, TagJson> Endpoint, TableAccessor<string, TagJson, TagStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
