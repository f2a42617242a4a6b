using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  /// <summary>
  /// Caches bills keyed by a long id and adds the bill download, which needs the concrete
  /// BillEndpoint.
  /// </summary>
  public class BillCachedEndpoint : CachedEndpoint<long, BillJson, BillStorage> {
    public DownloadBillCachedOperation DownloadItem { get; private set; }

    public BillCachedEndpoint(CachedApiClient ApiClient, BillEndpoint Endpoint, TableAccessor<long, BillJson, BillStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
      this.DownloadItem = new DownloadBillCachedOperation(this, Endpoint, TableAccessor);
    }
  }
}
