using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  /// <summary>
  /// Caches contacts keyed by a long id and adds find-or-create by e-mail address, which needs the
  /// concrete ContactEndpoint.
  /// </summary>
  public class ContactCachedEndpoint : CachedEndpoint<long, ContactJson, ContactStorage> {
    public FindOrCreateContactCachedOperation FindOrCreate { get; private set; }

    public ContactCachedEndpoint(CachedApiClient ApiClient, ContactEndpoint Endpoint, TableAccessor<long, ContactJson, ContactStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
      this.FindOrCreate = new FindOrCreateContactCachedOperation(this, Endpoint, TableAccessor);
    }
  }
}
