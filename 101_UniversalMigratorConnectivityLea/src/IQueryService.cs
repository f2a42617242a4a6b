/*
 * Declares the SOAP query service contract in an async form, IQueryServiceAsync, and a blocking
 * form, IQueryService, with the same operations in the same order. Most operations take the
 * caller's AccessToken and return SyncData or a package list for a data type and key, a list of
 * keys, an admin data type, or a user data version. Operations marked one-way carry a
 * caller-chosen request Guid and get no reply message; GetResonseOfAsyncRequest takes a request
 * Guid and returns an AsyncResponse. Both forms resolve to the contract name IQueryService.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ServiceModel;
using System.Threading.Tasks;

/// <summary>
/// Name is needed here: without it WCF would use IQueryServiceAsync as the contract name and not
/// match the service.
/// </summary>
[ServiceContract(Namespace = SoapConfiguration.ServiceNamespace, Name = SoapConfiguration.QueryServiceName)]
public interface IQueryServiceAsync
{
    [OperationContract]
    Task<string> CheckAppVersion(string currentVersion);

    [OperationContract]
    Task<string> GetBillingDescriptions(AccessToken token);

    [OperationContract]
    Task<DataFileList> GetCachedResyncPackage(AccessToken token);

    /// <summary>
    /// One-way: no reply message comes back, so no result or service fault reaches the caller on
    /// this call, and the Guid is the only handle the caller keeps.
    /// </summary>
    [OperationContract(IsOneWay=true)]
    Task GetCardListAsync(AccessToken token, Guid requestId);

    [OperationContract(IsOneWay=true)]
    Task GetCustomPrecedentListAsync(AccessToken token, Guid requestId);

    /// <summary>
    /// Obsolete only raises compiler warnings for callers; the operation itself stays on the
    /// contract.
    /// </summary>
    [Obsolete("Use GetNonArchivedMatterListAsync instead.")]
    [OperationContract(IsOneWay = true)]
    Task GetMatterListAsync(AccessToken token, Guid requestId);

    [OperationContract(IsOneWay=true)]
    Task GetNonArchivedMatterListAsync(AccessToken token, Guid requestId);

    [OperationContract(IsOneWay=true)]
    Task GetPersonListAsync(AccessToken token, Guid requestId);

    /// <summary>
    /// The operation name must stay exactly as written, because WCF derives the wire operation name
    /// from the method name.
    /// </summary>
    [OperationContract]
    Task<AsyncResponse> GetResonseOfAsyncRequest(AccessToken token, Guid requestId);

    [Obsolete("Use GetCachedResyncPackage() instead")]
    [OperationContract]
    Task<DataFileList> GetResyncPackage(AccessToken token);

    /// <summary>
    /// Unlike the full package calls, this takes a UserDataListVersion and returns SyncData rather
    /// than a DataFileList.
    /// </summary>
    [OperationContract]
    Task<SyncData> GetResyncPackageDelta(AccessToken token, UserDataListVersion version);

    /// <summary>
    /// Parameter order here is requestId then token, the reverse of the other one-way operations,
    /// so arguments must follow this order.
    /// </summary>
    [OperationContract (IsOneWay = true)]
    Task NotifyWhenCachedResyncPackageReady(Guid requestId, AccessToken token);

    [Obsolete("Use NotifyWhenCachedResyncPackageReady instead.")]
    [OperationContract (IsOneWay = true)]
    Task NotifyWhenResyncPackageReady(Guid requestId, AccessToken token);

    /// <summary>
    /// Fetches one admin data category per call, chosen by an AdminDataType value.
    /// </summary>
    [OperationContract]
    Task<SyncData> QueryAdminData(AccessToken token, AdminDataType dataType);

    [OperationContract]
    Task<AdminDataVersionList> QueryAdminDataVersionList(AccessToken token);

    /// <summary>
    /// key is typed object, so its runtime type must be one the data contract serializer can write;
    /// QueryDataList takes the same dataType with a list of keys.
    /// </summary>
    [OperationContract]
    Task<SyncData> QueryData(AccessToken token, SyncDataType dataType, object key);

    [OperationContract(IsOneWay=true)]
    Task QueryDataAsynch(AccessToken token, Guid requestId, SyncDataType dataType, object key);

    [OperationContract]
    Task<SyncData> QueryDataList(AccessToken token, SyncDataType dataType, List<object> keys);
}

/// <summary>
/// No Name is given, so WCF uses the interface name IQueryService, which equals QueryServiceName
/// used by the async form.
/// </summary>
[ServiceContract(Namespace = SoapConfiguration.ServiceNamespace)]
public interface IQueryService
{
    [OperationContract]
    string CheckAppVersion(string currentVersion);

    [OperationContract]
    string GetBillingDescriptions(AccessToken token);

    [OperationContract]
    DataFileList GetCachedResyncPackage(AccessToken token);

    /// <summary>
    /// One-way in the blocking form too: the method is void and no reply message is returned.
    /// </summary>
    [OperationContract(IsOneWay=true)]
    void GetCardListAsync(AccessToken token, Guid requestId);

    [OperationContract(IsOneWay=true)]
    void GetCustomPrecedentListAsync(AccessToken token, Guid requestId);

    [Obsolete("Use GetNonArchivedMatterListAsync instead.")]
    [OperationContract(IsOneWay = true)]
    void GetMatterListAsync(AccessToken token, Guid requestId);

    [OperationContract(IsOneWay=true)]
    void GetNonArchivedMatterListAsync(AccessToken token, Guid requestId);

    [OperationContract(IsOneWay=true)]
    void GetPersonListAsync(AccessToken token, Guid requestId);

    [OperationContract]
    AsyncResponse GetResonseOfAsyncRequest(AccessToken token, Guid requestId);

    [Obsolete("Use GetCachedResyncPackage() instead")]
    [OperationContract]
    DataFileList GetResyncPackage(AccessToken token);

    [OperationContract]
    SyncData GetResyncPackageDelta(AccessToken token, UserDataListVersion version);

    /// <summary>
    /// Same reversed order as the async form: requestId first, then token.
    /// </summary>
    [OperationContract (IsOneWay = true)]
    void NotifyWhenCachedResyncPackageReady(Guid requestId, AccessToken token);

    [Obsolete("Use NotifyWhenCachedResyncPackageReady instead.")]
    [OperationContract (IsOneWay = true)]
    void NotifyWhenResyncPackageReady(Guid requestId, AccessToken token);

    [OperationContract]
    SyncData QueryAdminData(AccessToken token, AdminDataType dataType);

    [OperationContract]
    AdminDataVersionList QueryAdminDataVersionList(AccessToken token);

    [OperationContract]
    SyncData QueryData(AccessToken token, SyncDataType dataType, object key);

    [OperationContract(IsOneWay=true)]
    void QueryDataAsynch(AccessToken token, Guid requestId, SyncDataType dataType, object key);

    [OperationContract]
    SyncData QueryDataList(AccessToken token, SyncDataType dataType, List<object> keys);
}
