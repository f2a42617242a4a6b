/*
 * Wraps endpoint and service interfaces in classes that implement the same interface and forward
 * each call to Base, the wrapped instance inherited from a generic parent. Each method hands a
 * lambda to the inherited InvokeAsync instead of calling Base itself, so Base is reached only when
 * InvokeAsync runs that delegate. The task the caller gets back is the one InvokeAsync returns.
 * Classes differ only in their parent (DefaultEndpointThrottle, ReportingEndpointThrottle or
 * AccountingEndpointThrottle), which decides the InvokeAsync that handles their calls. Arguments
 * are captured by the lambdas and passed to Base unchanged.
 */
using System.Collections.Immutable;
using System.Threading;

using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.MatterSearch;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.PowerBi;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.UserInfo;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Precedent;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Web.WebServiceReference;

namespace UniversalMigrator.Connectivity.LeapDesktop
{
  /// <summary>
  /// Uses the InvokeAsync of DefaultEndpointThrottle, the parent also used by the person,
  /// precedent, resync, query, subscription and user wrappers below.
  /// </summary>
  public class MatterEndpointThrottle : DefaultEndpointThrottle<IMatterEndpoint>, IMatterEndpoint
  {
    public Task<ContentPackage> GetContentPackageAsync(string MatterId)
    {
      // Base.GetContentPackageAsync is not called here; the lambda defers it until InvokeAsync
      // runs the delegate.
      return InvokeAsync(() => Base.GetContentPackageAsync(MatterId));
    }
    public Task<ImmutableArray<MatterSearchResultJson>?> SearchAsync(string Query, CancellationToken Token = default)
    {
      // The token goes only to Base, once the delegate runs; InvokeAsync itself is not given it.
      return InvokeAsync(() => Base.SearchAsync(Query, Token));
    }
  }
  /// <summary>
  /// The only class in the file built on ReportingEndpointThrottle.
  /// </summary>
  public class MatterReportEndpointThrottle : ReportingEndpointThrottle<IMatterReportEndpoint>, IMatterReportEndpoint
  {
    /// <summary>
    /// The wrapper keeps no row version of its own; the caller supplies LastRowVersion on each call
    /// and it is forwarded unchanged.
    /// </summary>
    public Task<RowVersionResponseJson> GetPageAsync(long LastRowVersion, CancellationToken Token = default)
    {
      return InvokeAsync(() => Base.GetPageAsync(LastRowVersion, Token));
    }
  }
  /// <summary>
  /// One of the wrappers built on AccountingEndpointThrottle, along with the rate class,
  /// transaction and trust wrappers.
  /// </summary>
  public class OfficeLedgerEndpointThrottle : AccountingEndpointThrottle<IOfficeLedgerEndpoint>, IOfficeLedgerEndpoint
  {
    public Task<OfficeLedgerResponseJson> GetAsync(string MatterId, CancellationToken Token = default)
    {
      return InvokeAsync(() => Base.GetAsync(MatterId, Token));
    }
  }
  public class PersonEndpointThrottle : DefaultEndpointThrottle<IPersonEndpoint>, IPersonEndpoint
  {
    public Task<ContentPackage> GetContentPackageAsync(string PersonId)
    {
      return InvokeAsync(() => Base.GetContentPackageAsync(PersonId));
    }
  }
  public class PrecedentEndpointThrottle : DefaultEndpointThrottle<IPrecedentEndpoint>, IPrecedentEndpoint
  {
    public Task<Precedent> GetAsync(string Key)
    {
      return InvokeAsync(() => Base.GetAsync(Key));
    }
  }
  /// <summary>
  /// Implements IQueryServiceAsync purely by forwarding; any interface member left unimplemented
  /// here or by the parent stops the class compiling.
  /// </summary>
  public class QueryServiceThrottle : DefaultEndpointThrottle<IQueryServiceAsync>, IQueryServiceAsync
  {
    public Task<string> CheckAppVersion(string currentVersion)
    {
      return InvokeAsync(() => Base.CheckAppVersion(currentVersion));
    }
    public Task<string> GetBillingDescriptions(AccessToken token)
    {
      return InvokeAsync(() => Base.GetBillingDescriptions(token));
    }
    public Task<DataFileList> GetCachedResyncPackage(AccessToken token)
    {
      return InvokeAsync(() => Base.GetCachedResyncPackage(token));
    }
    /// <summary>
    /// Returns a plain Task, so awaiting it only shows that the forwarded call completed or failed;
    /// requestId reaches Base unchanged.
    /// </summary>
    public Task GetCardListAsync(AccessToken token, Guid requestId)
    {
      return InvokeAsync(() => Base.GetCardListAsync(token, requestId));
    }
    public Task GetCustomPrecedentListAsync(AccessToken token, Guid requestId)
    {
      return InvokeAsync(() => Base.GetCustomPrecedentListAsync(token, requestId));
    }
    public Task GetMatterListAsync(AccessToken token, Guid requestId)
    {
      return InvokeAsync(() => Base.GetMatterListAsync(token, requestId));
    }
    public Task GetNonArchivedMatterListAsync(AccessToken token, Guid requestId)
    {
      return InvokeAsync(() => Base.GetNonArchivedMatterListAsync(token, requestId));
    }
    public Task GetPersonListAsync(AccessToken token, Guid requestId)
    {
      return InvokeAsync(() => Base.GetPersonListAsync(token, requestId));
    }
    /// <summary>
    /// Keeps the name GetResonseOfAsyncRequest exactly as declared, since implicit interface
    /// implementation matches members by name.
    /// </summary>
    public Task<AsyncResponse> GetResonseOfAsyncRequest(AccessToken token, Guid requestId)
    {
      return InvokeAsync(() => Base.GetResonseOfAsyncRequest(token, requestId));
    }
    public Task<DataFileList> GetResyncPackage(AccessToken token)
    {
      return InvokeAsync(() => Base.GetResyncPackage(token));
    }
    public Task<SyncData> GetResyncPackageDelta(AccessToken token, UserDataListVersion version)
    {
      return InvokeAsync(() => Base.GetResyncPackageDelta(token, version));
    }
    /// <summary>
    /// Takes requestId before token, unlike its neighbours; the order must match the interface
    /// signature, and the lambda forwards them in that same order.
    /// </summary>
    public Task NotifyWhenCachedResyncPackageReady(Guid requestId, AccessToken token)
    {
      return InvokeAsync(() => Base.NotifyWhenCachedResyncPackageReady(requestId, token));
    }
    public Task NotifyWhenResyncPackageReady(Guid requestId, AccessToken token)
    {
      return InvokeAsync(() => Base.NotifyWhenResyncPackageReady(requestId, token));
    }
    public Task<SyncData> QueryAdminData(AccessToken token, AdminDataType dataType)
    {
      return InvokeAsync(() => Base.QueryAdminData(token, dataType));
    }
    public Task<AdminDataVersionList> QueryAdminDataVersionList(AccessToken token)
    {
      return InvokeAsync(() => Base.QueryAdminDataVersionList(token));
    }
    /// <summary>
    /// key is typed object and forwarded as is; this method does no conversion or check on it.
    /// </summary>
    public Task<SyncData> QueryData(AccessToken token, SyncDataType dataType, object key)
    {
      return InvokeAsync(() => Base.QueryData(token, dataType, key));
    }
    public Task QueryDataAsynch(AccessToken token, Guid requestId, SyncDataType dataType, object key)
    {
      return InvokeAsync(() => Base.QueryDataAsynch(token, requestId, dataType, key));
    }
    /// <summary>
    /// The lambda captures the caller's keys list itself, not a copy, so changes made to it before
    /// InvokeAsync runs the delegate are seen by Base.
    /// </summary>
    public Task<SyncData> QueryDataList(AccessToken token, SyncDataType dataType, List<object> keys)
    {
      return InvokeAsync(() => Base.QueryDataList(token, dataType, keys));
    }
  }
  public class RateClassAssignedToContactEndpointThrottle : AccountingEndpointThrottle<IRateClassAssignedToContactEndpoint>, IRateClassAssignedToContactEndpoint
  {
    public Task<RateClassAssignedToContactResponseJson> GetAsync(string RateClassId, CancellationToken Token = default)
    {
      return InvokeAsync(() => Base.GetAsync(RateClassId, Token));
    }
  }
  public class RateClassAssignedToMatterEndpointThrottle : AccountingEndpointThrottle<IRateClassAssignedToMatterEndpoint>, IRateClassAssignedToMatterEndpoint
  {
    public Task<RateClassAssignedToMatterResponseJson> GetAsync(string RateClassId, CancellationToken Token = default)
    {
      return InvokeAsync(() => Base.GetAsync(RateClassId, Token));
    }
  }
  /// <summary>
  /// The result keeps Base's nullable ImmutableArray type; this method adds no handling of a null
  /// result.
  /// </summary>
  public class RateClassEndpointThrottle : AccountingEndpointThrottle<IRateClassEndpoint>, IRateClassEndpoint
  {
    public Task<ImmutableArray<RateClassJson>?> GetAsync(bool Deleted, CancellationToken Token = default)
    {
      return InvokeAsync(() => Base.GetAsync(Deleted, Token));
    }
  }
  public class ResyncPackageEndpointThrottle : DefaultEndpointThrottle<IResyncPackageEndpoint>, IResyncPackageEndpoint
  {
    public Task<ContentPackage> GetCachedAsync()
    {
      // Takes no arguments, so the lambda captures nothing and only defers the call to
      // Base.GetCachedAsync.
      return InvokeAsync(() => Base.GetCachedAsync());
    }
  }
  /// <summary>
  /// Each subscribe method forwards token, requestId and the entity id in the order the interface
  /// declares.
  /// </summary>
  public class SubscriptionServiceThrottle : DefaultEndpointThrottle<ISubscriptionServiceAsync>, ISubscriptionServiceAsync
  {
    public Task<RequestResult> SubscribeCard(AccessToken token, Guid requestId, string cardId)
    {
      return InvokeAsync(() => Base.SubscribeCard(token, requestId, cardId));
    }
    public Task<RequestResult> SubscribeMatterNoDocs(AccessToken token, Guid requestId, string matterId)
    {
      return InvokeAsync(() => Base.SubscribeMatterNoDocs(token, requestId, matterId));
    }
    public Task<RequestResult> SubscribePerson(AccessToken token, Guid requestId, string personId)
    {
      return InvokeAsync(() => Base.SubscribePerson(token, requestId, personId));
    }
  }
  public class TransactionEndpointThrottle : AccountingEndpointThrottle<ITransactionEndpoint>, ITransactionEndpoint
  {
    /// <summary>
    /// C# applies these null defaults only when the caller uses this class's type; a call through
    /// ITransactionEndpoint takes the interface's defaults. A call on this class with only
    /// SearchTerm passes null for both dates to Base.
    /// </summary>
    public Task<Json.Data.TransactionSearch.TransactionSearchResponseJson> SearchAsync(string SearchTerm, DateTimeOffset? FromDate = default, DateTimeOffset? TillDate = default, CancellationToken Token = default)
    {
      return InvokeAsync(() => Base.SearchAsync(SearchTerm, FromDate, TillDate, Token));
    }
  }
  public class TrustLedgerEndpointThrottle : AccountingEndpointThrottle<ITrustLedgerEndpoint>, ITrustLedgerEndpoint
  {
    public Task<Json.Data.Trust.TrustResponseJson> GetAsync(string MatterId, CancellationToken Token = default)
    {
      return InvokeAsync(() => Base.GetAsync(MatterId, Token));
    }
  }
  public class TrustOfficeEndpointThrottle : AccountingEndpointThrottle<ITrustOfficeEndpoint>, ITrustOfficeEndpoint
  {
    /// <summary>
    /// Both flags are bool, so swapping PayType_IsDeleted and Account_IsDeleted in the lambda would
    /// still compile; their order must match Base's parameters.
    /// </summary>
    public Task<TrustOfficeJson> GetAsync(bool PayType_IsDeleted, bool Account_IsDeleted, CancellationToken Token = default)
    {
      return InvokeAsync(() => Base.GetAsync(PayType_IsDeleted, Account_IsDeleted, Token));
    }
  }
  public class UserEndpointThrottle : DefaultEndpointThrottle<IUserEndpoint>, IUserEndpoint
  {
    public Task<UserInfo> GetCurrentUserAsync(CancellationToken Token = default)
    {
      // As with the other Token parameters, this default applies only when the method is called
      // through this class's type.
      return InvokeAsync(() => Base.GetCurrentUserAsync(Token));
    }
  }
}
