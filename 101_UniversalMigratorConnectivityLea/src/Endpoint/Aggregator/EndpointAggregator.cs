/*
 * Wraps each remote service or API endpoint interface in an aggregator class, so callers can use
 * one object in place of a single endpoint. Every class derives from EndpointAggregator of the
 * wrapped interface and implements that same interface. Each call is packaged, with its arguments
 * captured, into a lambda handed to the inherited InvokeAsync. Which underlying endpoint instance
 * or instances receive the call, and how their results or failures are combined, is decided by
 * InvokeAsync, not here; no method inspects or alters arguments or results. The one variation is
 * FileServiceAsyncAggregator, which wraps an API client and reaches the file service through its
 * FileService property.
 */
using System;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Endpoint;
using UniversalMigrator.Host.Connectivity;

namespace UniversalMigrator.Connectivity.LeapDesktop
{
	/// <summary>
	/// Stands in for an IFileServiceAsync by implementing it, with each member forwarding to the
	/// same member on the wrapped file service. Any member added to IFileServiceAsync needs a
	/// matching forwarding method here, or this class no longer compiles.
	/// </summary>
	public class FileServiceAggregator :
		EndpointAggregator<IFileServiceAsync>,
		IFileServiceAsync
	{
		/// <summary>
		/// Methods returning a plain Task call InvokeAsync without "this.", which binds to the same
		/// inherited member. Only the lambda's return type differs from the value-returning methods
		/// below, where the task handed back carries the endpoint's result.
		/// </summary>
		public Task DeleteDocument(System.Guid firmGuid, string relativePath)
		{
			return InvokeAsync(x => x.DeleteDocument(firmGuid, relativePath));
		}
		public Task DeleteFile(System.Guid firmGuid, string relativePath)
		{
			return InvokeAsync(x => x.DeleteFile(firmGuid, relativePath));
		}
		public Task<RemoteFileInfo> GetContentApp(FileRequest request)
		{
			return this.InvokeAsync(x => x.GetContentApp(request));
		}
		public Task<string> GetContentDatabaseUrl(string filename)
		{
			return this.InvokeAsync(x => x.GetContentDatabaseUrl(filename));
		}
		public Task<RemoteFileInfo> GetDocument(FileRequest request)
		{
			return this.InvokeAsync(x => x.GetDocument(request));
		}
		public Task<RemoteFileInfo> GetDocumentRegister(FileRequest request)
		{
			return this.InvokeAsync(x => x.GetDocumentRegister(request));
		}
		public Task<RemoteFileInfo> GetFile(FileRequest request)
		{
			return this.InvokeAsync(x => x.GetFile(request));
		}
		public Task<RemoteFileInfo> GetPartialDocument(FileRequest request)
		{
			return this.InvokeAsync(x => x.GetPartialDocument(request));
		}
		public Task<RemoteFileInfo> GetPartialFile(FileRequest request)
		{
			return this.InvokeAsync(x => x.GetPartialFile(request));
		}
		/// <summary>
		/// The tableIds list is captured by reference, not copied. If the caller changes it before
		/// the delegate runs, the endpoint call sees the change.
		/// </summary>
		public Task<System.IO.Stream> GetTableFiles(System.Collections.Generic.List<string> tableIds)
		{
			return this.InvokeAsync(x => x.GetTableFiles(tableIds));
		}
		public Task<string> GetUrlForDocumentUpload(System.Guid firmId, string filename)
		{
			return this.InvokeAsync(x => x.GetUrlForDocumentUpload(firmId, filename));
		}
		/// <summary>
		/// The same RemoteFileInfo instance reaches every run of the delegate; nothing here copies
		/// it.
		/// </summary>
		public Task PutDocument(RemoteFileInfo file)
		{
			return InvokeAsync(x => x.PutDocument(file));
		}
		public Task PutDocumentRegister(RemoteFileInfo file)
		{
			return InvokeAsync(x => x.PutDocumentRegister(file));
		}
		public Task PutFile(RemoteFileInfo file)
		{
			return InvokeAsync(x => x.PutFile(file));
		}
	}

	/// <summary>
	/// Wraps IApiClient rather than the file service itself, yet presents IFileServiceAsync. Each
	/// lambda reads FileService on the client it is given, so the property is read at call time for
	/// that client rather than once up front.
	/// </summary>
	public class FileServiceAsyncAggregator :
		EndpointAggregator<IApiClient>,
		IFileServiceAsync
	{
		public Task DeleteDocument(System.Guid firmGuid, string relativePath)
		{
			return InvokeAsync(x => x.FileService.DeleteDocument(firmGuid, relativePath));
		}
		public Task DeleteFile(System.Guid firmGuid, string relativePath)
		{
			return InvokeAsync(x => x.FileService.DeleteFile(firmGuid, relativePath));
		}
		public Task<RemoteFileInfo> GetContentApp(FileRequest request)
		{
			return this.InvokeAsync(x => x.FileService.GetContentApp(request));
		}
		public Task<string> GetContentDatabaseUrl(string filename)
		{
			return this.InvokeAsync(x => x.FileService.GetContentDatabaseUrl(filename));
		}
		public Task<RemoteFileInfo> GetDocument(FileRequest request)
		{
			return this.InvokeAsync(x => x.FileService.GetDocument(request));
		}
		public Task<RemoteFileInfo> GetDocumentRegister(FileRequest request)
		{
			return this.InvokeAsync(x => x.FileService.GetDocumentRegister(request));
		}
		public Task<RemoteFileInfo> GetFile(FileRequest request)
		{
			return this.InvokeAsync(x => x.FileService.GetFile(request));
		}
		public Task<RemoteFileInfo> GetPartialDocument(FileRequest request)
		{
			return this.InvokeAsync(x => x.FileService.GetPartialDocument(request));
		}
		public Task<RemoteFileInfo> GetPartialFile(FileRequest request)
		{
			return this.InvokeAsync(x => x.FileService.GetPartialFile(request));
		}
		public Task<System.IO.Stream> GetTableFiles(System.Collections.Generic.List<string> tableIds)
		{
			return this.InvokeAsync(x => x.FileService.GetTableFiles(tableIds));
		}
		public Task<string> GetUrlForDocumentUpload(System.Guid firmId, string filename)
		{
			return this.InvokeAsync(x => x.FileService.GetUrlForDocumentUpload(firmId, filename));
		}
		public Task PutDocument(RemoteFileInfo file)
		{
			return InvokeAsync(x => x.FileService.PutDocument(file));
		}
		public Task PutDocumentRegister(RemoteFileInfo file)
		{
			return InvokeAsync(x => x.FileService.PutDocumentRegister(file));
		}
		public Task PutFile(RemoteFileInfo file)
		{
			return InvokeAsync(x => x.FileService.PutFile(file));
		}
	}

	/// <summary>
	/// Classes that also list IApiEndpoint can be passed wherever that interface is expected. No
	/// member for it appears here, so whatever it requires is either nothing or is already met by
	/// the base class.
	/// </summary>
	public class GlobalCostRecoveryEndpointAggregator :
		EndpointAggregator<IGlobalCostRecoveryEndpoint>,
		IGlobalCostRecoveryEndpoint,
		IApiEndpoint
	{
		/// <summary>
		/// The token is not given to InvokeAsync; it is only captured and passed to the endpoint's
		/// own GetAsync. The "= default" applies only when callers hold the concrete aggregator
		/// type; calls made through the interface use the interface's own default.
		/// </summary>
		public Task<UniversalMigrator.Connectivity.LeapDesktop.Json.Data.CostRecoveryDetails.CostRecoveryDetailJson> GetAsync(string CostRecoveryId, System.Threading.CancellationToken Token = default)
		{
			return this.InvokeAsync(x => x.GetAsync(CostRecoveryId, Token));
		}
		/// <summary>
		/// The nullable array passes through unchanged, so callers still have to handle a null
		/// result.
		/// </summary>
		public Task<System.Collections.Immutable.ImmutableArray<UniversalMigrator.Connectivity.LeapDesktop.Json.Data.GlobalCostRecovery.GlobalCostRecoveryJson>?> GetPageAsync(System.DateTimeOffset FromDate, System.DateTimeOffset TillDate, System.Threading.CancellationToken Token)
		{
			return this.InvokeAsync(x => x.GetPageAsync(FromDate, TillDate, Token));
		}
	}

	public class InterestBearingDepositEndpointAggregator :
		EndpointAggregator<IInterestBearingDepositEndpoint>,
		IInterestBearingDepositEndpoint,
		IApiEndpoint
	{
		public Task<InterestBearingDepositResponseJson> GetAsync(string MatterId, System.Threading.CancellationToken Token = default)
		{
			return this.InvokeAsync(x => x.GetAsync(MatterId, Token));
		}
	}

	public class InvoiceEndpointAggregator :
		EndpointAggregator<IInvoiceEndpoint>,
		IInvoiceEndpoint,
		IApiEndpoint
	{
		/// <summary>
		/// As with the other GetAsync forwards, InvoiceId reaches the endpoint unchanged and
		/// cancellation only affects the endpoint call.
		/// </summary>
		public Task<UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InvoiceDetails.InvoiceDetailJson> GetAsync(string InvoiceId, System.Threading.CancellationToken Token = default)
		{
			return this.InvokeAsync(x => x.GetAsync(InvoiceId, Token));
		}
		/// <summary>
		/// Through this class Token must be supplied, since it has no default here, for example
		/// CancellationToken.None. Null FromDate or TillDate values are forwarded as null.
		/// </summary>
		public Task<System.Collections.Immutable.ImmutableArray<UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Invoices.InvoiceJson>?> SearchAsync(bool FullyPaid, System.DateTimeOffset? FromDate, System.DateTimeOffset? TillDate, System.Threading.CancellationToken Token)
		{
			return this.InvokeAsync(x => x.SearchAsync(FullyPaid, FromDate, TillDate, Token));
		}
	}

	public class MatterEndpointAggregator :
		EndpointAggregator<IMatterEndpoint>,
		IMatterEndpoint,
		IApiEndpoint
	{
		/// <summary>
		/// No cancellation token is taken, so callers cannot cancel this call through this method.
		/// </summary>
		public Task<ContentPackage> GetContentPackageAsync(string MatterId)
		{
			return this.InvokeAsync(x => x.GetContentPackageAsync(MatterId));
		}
		public Task<System.Collections.Immutable.ImmutableArray<UniversalMigrator.Connectivity.LeapDesktop.Json.Data.MatterSearch.MatterSearchResultJson>?> SearchAsync(string Query, System.Threading.CancellationToken Token = default)
		{
			return this.InvokeAsync(x => x.SearchAsync(Query, Token));
		}
	}

	public class MatterReportEndpointAggregator :
		EndpointAggregator<IMatterReportEndpoint>,
		IMatterReportEndpoint,
		IApiEndpoint
	{
		/// <summary>
		/// LastRowVersion is forwarded unchanged. This class keeps no paging state between calls,
		/// so the caller supplies the row version every time.
		/// </summary>
		public Task<UniversalMigrator.Connectivity.LeapDesktop.Json.Data.PowerBi.RowVersionResponseJson> GetPageAsync(long LastRowVersion, System.Threading.CancellationToken Token = default)
		{
			return this.InvokeAsync(x => x.GetPageAsync(LastRowVersion, Token));
		}
	}

	public class OfficeLedgerEndpointAggregator :
		EndpointAggregator<IOfficeLedgerEndpoint>,
		IOfficeLedgerEndpoint,
		IApiEndpoint
	{
		public Task<OfficeLedgerResponseJson> GetAsync(string MatterId, System.Threading.CancellationToken Token = default)
		{
			return this.InvokeAsync(x => x.GetAsync(MatterId, Token));
		}
	}

	public class PersonEndpointAggregator :
		EndpointAggregator<IPersonEndpoint>,
		IPersonEndpoint,
		IApiEndpoint
	{
		public Task<ContentPackage> GetContentPackageAsync(string PersonId)
		{
			return this.InvokeAsync(x => x.GetContentPackageAsync(PersonId));
		}
	}

	public class PrecedentEndpointAggregator :
		EndpointAggregator<IPrecedentEndpoint>,
		IPrecedentEndpoint,
		IApiEndpoint
	{
		/// <summary>
		/// Returns a type from the Soap data namespace, while most other endpoint aggregators here
		/// return Json types; forwarding works the same way.
		/// </summary>
		public Task<UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Precedent.Precedent> GetAsync(string Key)
		{
			return this.InvokeAsync(x => x.GetAsync(Key));
		}
	}

	/// <summary>
	/// Several methods here take a requestId and return a plain Task. The aggregator stores no
	/// requestId between calls, so any pairing of an id across calls, such as passing the same id
	/// to GetResonseOfAsyncRequest, is left to the caller.
	/// </summary>
	public class QueryServiceAsyncAggregator :
		EndpointAggregator<IQueryServiceAsync>,
		IQueryServiceAsync
	{
		public Task<string> CheckAppVersion(string currentVersion)
		{
			return this.InvokeAsync(x => x.CheckAppVersion(currentVersion));
		}
		public Task<string> GetBillingDescriptions(AccessToken token)
		{
			return this.InvokeAsync(x => x.GetBillingDescriptions(token));
		}
		public Task<DataFileList> GetCachedResyncPackage(AccessToken token)
		{
			return this.InvokeAsync(x => x.GetCachedResyncPackage(token));
		}
		public Task GetCardListAsync(AccessToken token, System.Guid requestId)
		{
			return InvokeAsync(x => x.GetCardListAsync(token, requestId));
		}
		public Task GetCustomPrecedentListAsync(AccessToken token, System.Guid requestId)
		{
			return InvokeAsync(x => x.GetCustomPrecedentListAsync(token, requestId));
		}
		public Task GetMatterListAsync(AccessToken token, System.Guid requestId)
		{
			return InvokeAsync(x => x.GetMatterListAsync(token, requestId));
		}
		public Task GetNonArchivedMatterListAsync(AccessToken token, System.Guid requestId)
		{
			return InvokeAsync(x => x.GetNonArchivedMatterListAsync(token, requestId));
		}
		public Task GetPersonListAsync(AccessToken token, System.Guid requestId)
		{
			return InvokeAsync(x => x.GetPersonListAsync(token, requestId));
		}
		public Task<AsyncResponse> GetResonseOfAsyncRequest(AccessToken token, System.Guid requestId)
		{
			return this.InvokeAsync(x => x.GetResonseOfAsyncRequest(token, requestId));
		}
		public Task<DataFileList> GetResyncPackage(AccessToken token)
		{
			return this.InvokeAsync(x => x.GetResyncPackage(token));
		}
		public Task<SyncData> GetResyncPackageDelta(AccessToken token, UserDataListVersion version)
		{
			return this.InvokeAsync(x => x.GetResyncPackageDelta(token, version));
		}
		/// <summary>
		/// The argument order here is requestId then token, the reverse of the list methods above,
		/// and the lambda keeps that order.
		/// </summary>
		public Task NotifyWhenCachedResyncPackageReady(System.Guid requestId, AccessToken token)
		{
			return InvokeAsync(x => x.NotifyWhenCachedResyncPackageReady(requestId, token));
		}
		public Task NotifyWhenResyncPackageReady(System.Guid requestId, AccessToken token)
		{
			return InvokeAsync(x => x.NotifyWhenResyncPackageReady(requestId, token));
		}
		public Task<SyncData> QueryAdminData(AccessToken token, AdminDataType dataType)
		{
			return this.InvokeAsync(x => x.QueryAdminData(token, dataType));
		}
		public Task<AdminDataVersionList> QueryAdminDataVersionList(AccessToken token)
		{
			return this.InvokeAsync(x => x.QueryAdminDataVersionList(token));
		}
		/// <summary>
		/// The key is an untyped object forwarded as is. Any boxing of a value type happens at the
		/// caller, and no conversion is done here.
		/// </summary>
		public Task<SyncData> QueryData(AccessToken token, SyncDataType dataType, object key)
		{
			return this.InvokeAsync(x => x.QueryData(token, dataType, key));
		}
		public Task QueryDataAsynch(AccessToken token, System.Guid requestId, SyncDataType dataType, object key)
		{
			return InvokeAsync(x => x.QueryDataAsynch(token, requestId, dataType, key));
		}
		/// <summary>
		/// The keys list is captured by reference like tableIds, so the endpoint sees the list as
		/// it stands when the delegate runs.
		/// </summary>
		public Task<SyncData> QueryDataList(AccessToken token, SyncDataType dataType, System.Collections.Generic.List<object> keys)
		{
			return this.InvokeAsync(x => x.QueryDataList(token, dataType, keys));
		}
	}

	public class RateClassAssignedToContactEndpointAggregator :
		EndpointAggregator<IRateClassAssignedToContactEndpoint>,
		IRateClassAssignedToContactEndpoint,
		IApiEndpoint
	{
		/// <summary>
		/// RateClassId and the token reach the endpoint unchanged; with no default given, the token
		/// is CancellationToken.None when omitted.
		/// </summary>
		public Task<RateClassAssignedToContactResponseJson> GetAsync(string RateClassId, System.Threading.CancellationToken Token = default)
		{
			return this.InvokeAsync(x => x.GetAsync(RateClassId, Token));
		}
	}

	public class RateClassAssignedToMatterEndpointAggregator :
		EndpointAggregator<IRateClassAssignedToMatterEndpoint>,
		IRateClassAssignedToMatterEndpoint,
		IApiEndpoint
	{
		public Task<RateClassAssignedToMatterResponseJson> GetAsync(string RateClassId, System.Threading.CancellationToken Token = default)
		{
			return this.InvokeAsync(x => x.GetAsync(RateClassId, Token));
		}
	}

	public class RateClassEndpointAggregator :
		EndpointAggregator<IRateClassEndpoint>,
		IRateClassEndpoint,
		IApiEndpoint
	{
		/// <summary>
		/// Deleted is passed straight through, and a null array from the endpoint is returned
		/// unchanged.
		/// </summary>
		public Task<System.Collections.Immutable.ImmutableArray<RateClassJson>?> GetAsync(bool Deleted, System.Threading.CancellationToken Token = default)
		{
			return this.InvokeAsync(x => x.GetAsync(Deleted, Token));
		}
	}

	public class ResyncPackageEndpointAggregator :
		EndpointAggregator<IResyncPackageEndpoint>,
		IResyncPackageEndpoint,
		IApiEndpoint
	{
		/// <summary>
		/// GetCachedAsync takes no arguments, so the lambda captures nothing and every run of it
		/// makes the same call.
		/// </summary>
		public Task<ContentPackage> GetCachedAsync()
		{
			return this.InvokeAsync(x => x.GetCachedAsync());
		}
	}

	/// <summary>
	/// Forwards the three subscribe calls to ISubscriptionServiceAsync and returns each
	/// RequestResult as InvokeAsync yields it.
	/// </summary>
	public class SubscriptionServiceAggregator :
		EndpointAggregator<ISubscriptionServiceAsync>,
		ISubscriptionServiceAsync
	{
		public Task<RequestResult> SubscribeCard(AccessToken token, System.Guid requestId, string cardId)
		{
			return this.InvokeAsync(x => x.SubscribeCard(token, requestId, cardId));
		}
		public Task<RequestResult> SubscribeMatterNoDocs(AccessToken token, System.Guid requestId, string matterId)
		{
			return this.InvokeAsync(x => x.SubscribeMatterNoDocs(token, requestId, matterId));
		}
		public Task<RequestResult> SubscribePerson(AccessToken token, System.Guid requestId, string personId)
		{
			return this.InvokeAsync(x => x.SubscribePerson(token, requestId, personId));
		}
	}

	/// <summary>
	/// Wraps the same interface and forwards the same calls as SubscriptionServiceAggregator. The
	/// two are separate types, so code that resolves one by type does not get the other.
	/// </summary>
	public class SubscriptionServiceAsyncAggregator :
		EndpointAggregator<ISubscriptionServiceAsync>,
		ISubscriptionServiceAsync
	{
		public Task<RequestResult> SubscribeCard(AccessToken token, System.Guid requestId, string cardId)
		{
			return this.InvokeAsync(x => x.SubscribeCard(token, requestId, cardId));
		}
		public Task<RequestResult> SubscribeMatterNoDocs(AccessToken token, System.Guid requestId, string matterId)
		{
			return this.InvokeAsync(x => x.SubscribeMatterNoDocs(token, requestId, matterId));
		}
		public Task<RequestResult> SubscribePerson(AccessToken token, System.Guid requestId, string personId)
		{
			return this.InvokeAsync(x => x.SubscribePerson(token, requestId, personId));
		}
	}

	public class TransactionEndpointAggregator :
		EndpointAggregator<ITransactionEndpoint>,
		ITransactionEndpoint,
		IApiEndpoint
	{
		/// <summary>
		/// All three optional parameters have defaults here, so through this class only SearchTerm
		/// is required. Null dates are passed on as null, and the token, as elsewhere, reaches only
		/// the endpoint call.
		/// </summary>
		public Task<UniversalMigrator.Connectivity.LeapDesktop.Json.Data.TransactionSearch.TransactionSearchResponseJson> SearchAsync(string SearchTerm, System.DateTimeOffset? FromDate = default, System.DateTimeOffset? TillDate = default, System.Threading.CancellationToken Token = default)
		{
			return this.InvokeAsync(x => x.SearchAsync(SearchTerm, FromDate, TillDate, Token));
		}
	}
}
