/*
 * Adapts a blocking query-service contract to a task-returning one, and defines the data-contract
 * records that the service exchanges. IQueryServiceAsyncWrapper holds a single IQueryService and
 * forwards each call to it. Its public members pass the call straight through, while its explicit
 * IQueryServiceAsync members run the same call inside Task.Run. The records carry fixed contract
 * namespaces so the serializer can match element names on the wire. Several records extend a
 * debugger display by chaining their own fields onto the builder returned by their base record.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System;
using System.Net.Http;
using System.IO.Compression;
using System.Xml.Linq;
using System.Threading.Tasks;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Collections.ObjectModel;

namespace UniversalMigrator.Connectivity.LeapDesktop
{
    /// <summary>
    /// Both interfaces declare the same member names with different return types, so the
    /// task-returning set must be explicit. Through a class-typed reference the blocking members
    /// are chosen; through an IQueryServiceAsync reference the Task versions are chosen.
    /// </summary>
    public class IQueryServiceAsyncWrapper : IQueryService, IQueryServiceAsync
    {
        /// <summary>
        /// Assigned once by the constructor and never null-checked. A null service throws
        /// NullReferenceException on the first blocking call, or faults the returned task on the
        /// first task-based call.
        /// </summary>
        protected IQueryService Service { get; }

        public IQueryServiceAsyncWrapper(IQueryService service)
        {
            Service = service;
        }

        public string CheckAppVersion(string currentVersion)
            => Service.CheckAppVersion(currentVersion);

        public string GetBillingDescriptions(AccessToken token)
            => Service.GetBillingDescriptions(token);

        public DataFileList GetCachedResyncPackage(AccessToken token)
            => Service.GetCachedResyncPackage(token);

        /// <summary>
        /// Void on the service contract, so this returns as soon as the service call returns, and
        /// nothing comes back to the caller.
        /// </summary>
        public void GetCardListAsync(AccessToken token, Guid requestId)
            => Service.GetCardListAsync(token, requestId);

        public void GetCustomPrecedentListAsync(AccessToken token, Guid requestId)
            => Service.GetCustomPrecedentListAsync(token, requestId);

        /// <summary>
        /// The Obsolete mark is kept on the forwarding member so that callers holding the class
        /// type still get the warning; forwarding itself is unchanged.
        /// </summary>
        [Obsolete]
        public void GetMatterListAsync(AccessToken token, Guid requestId)
            => Service.GetMatterListAsync(token, requestId);

        public void GetNonArchivedMatterListAsync(AccessToken token, Guid requestId)
            => Service.GetNonArchivedMatterListAsync(token, requestId);

        public void GetPersonListAsync(AccessToken token, Guid requestId)
            => Service.GetPersonListAsync(token, requestId);

        public AsyncResponse GetResonseOfAsyncRequest(AccessToken token, Guid requestId)
            => Service.GetResonseOfAsyncRequest(token, requestId);

        [Obsolete]
        public DataFileList GetResyncPackage(AccessToken token)
            => Service.GetResyncPackage(token);

        public SyncData GetResyncPackageDelta(AccessToken token, UserDataListVersion version)
            => Service.GetResyncPackageDelta(token, version);

        public void NotifyWhenCachedResyncPackageReady(Guid requestId, AccessToken token)
            => Service.NotifyWhenCachedResyncPackageReady(requestId, token);

        [Obsolete]
        public void NotifyWhenResyncPackageReady(Guid requestId, AccessToken token)
            => Service.NotifyWhenResyncPackageReady(requestId, token);

        public SyncData QueryAdminData(AccessToken token, AdminDataType dataType)
            => Service.QueryAdminData(token, dataType);

        public AdminDataVersionList QueryAdminDataVersionList(AccessToken token)
            => Service.QueryAdminDataVersionList(token);

        public SyncData QueryData(AccessToken token, SyncDataType dataType, object key)
            => Service.QueryData(token, dataType, key);

        public void QueryDataAsynch(AccessToken token, Guid requestId, SyncDataType dataType, object key)
            => Service.QueryDataAsynch(token, requestId, dataType, key);

        public SyncData QueryDataList(AccessToken token, SyncDataType dataType, List<object> keys)
            => Service.QueryDataList(token, dataType, keys);

        /// <summary>
        /// Task.Run moves the blocking call onto a thread-pool thread, which stays occupied for the
        /// whole call. An exception thrown by Service is captured in the task and rethrown when the
        /// task is awaited.
        /// </summary>
        Task<string> IQueryServiceAsync.CheckAppVersion(string currentVersion)
            => Task.Run(() => Service.CheckAppVersion(currentVersion));

        Task<string> IQueryServiceAsync.GetBillingDescriptions(AccessToken token)
            => Task.Run(() => Service.GetBillingDescriptions(token));

        Task<DataFileList> IQueryServiceAsync.GetCachedResyncPackage(AccessToken token)
            => Task.Run(() => Service.GetCachedResyncPackage(token));

        /// <summary>
        /// Void service members map to a non-generic Task, which completes when the forwarded call
        /// returns.
        /// </summary>
        Task IQueryServiceAsync.GetCardListAsync(AccessToken token, Guid requestId)
            => Task.Run(() => Service.GetCardListAsync(token, requestId));

        Task IQueryServiceAsync.GetCustomPrecedentListAsync(AccessToken token, Guid requestId)
            => Task.Run(() => Service.GetCustomPrecedentListAsync(token, requestId));

        [Obsolete]
        Task IQueryServiceAsync.GetMatterListAsync(AccessToken token, Guid requestId)
            => Task.Run(() => Service.GetMatterListAsync(token, requestId));

        Task IQueryServiceAsync.GetNonArchivedMatterListAsync(AccessToken token, Guid requestId)
            => Task.Run(() => Service.GetNonArchivedMatterListAsync(token, requestId));

        Task IQueryServiceAsync.GetPersonListAsync(AccessToken token, Guid requestId)
            => Task.Run(() => Service.GetPersonListAsync(token, requestId));

        Task<AsyncResponse> IQueryServiceAsync.GetResonseOfAsyncRequest(AccessToken token, Guid requestId)
            => Task.Run(() => Service.GetResonseOfAsyncRequest(token, requestId));

        [Obsolete]
        Task<DataFileList> IQueryServiceAsync.GetResyncPackage(AccessToken token)
            => Task.Run(() => Service.GetResyncPackage(token));

        Task<SyncData> IQueryServiceAsync.GetResyncPackageDelta(AccessToken token, UserDataListVersion version)
            => Task.Run(() => Service.GetResyncPackageDelta(token, version));

        Task IQueryServiceAsync.NotifyWhenCachedResyncPackageReady(Guid requestId, AccessToken token)
            => Task.Run(() => Service.NotifyWhenCachedResyncPackageReady(requestId, token));

        [Obsolete]
        Task IQueryServiceAsync.NotifyWhenResyncPackageReady(Guid requestId, AccessToken token)
            => Task.Run(() => Service.NotifyWhenResyncPackageReady(requestId, token));

        Task<SyncData> IQueryServiceAsync.QueryAdminData(AccessToken token, AdminDataType dataType)
            => Task.Run(() => Service.QueryAdminData(token, dataType));

        Task<AdminDataVersionList> IQueryServiceAsync.QueryAdminDataVersionList(AccessToken token)
            => Task.Run(() => Service.QueryAdminDataVersionList(token));

        /// <summary>
        /// The lambda captures the parameters, so the service reads them only when the pool thread
        /// runs. For QueryDataList the same keys list instance is passed on, so any change made to
        /// it before the task starts is seen by the service.
        /// </summary>
        Task<SyncData> IQueryServiceAsync.QueryData(AccessToken token, SyncDataType dataType, object key)
            => Task.Run(() => Service.QueryData(token, dataType, key));

        Task IQueryServiceAsync.QueryDataAsynch(AccessToken token, Guid requestId, SyncDataType dataType, object key)
            => Task.Run(() => Service.QueryDataAsynch(token, requestId, dataType, key));

        Task<SyncData> IQueryServiceAsync.QueryDataList(AccessToken token, SyncDataType dataType, List<object> keys)
            => Task.Run(() => Service.QueryDataList(token, dataType, keys));
    }
}

namespace UniversalMigrator.Connectivity.LeapDesktop
{
    /// <summary>
    /// The KnownType entries let a payload declared as SyncData be deserialized into one of the
    /// listed derived records.
    /// </summary>
    [DataContract(Namespace = "http://officeexpress.leap.com.au/data")]
    [KnownType(typeof(FileSyncData))]
    [KnownType(typeof(JsonSyncData))]
    [KnownType(typeof(XmlSyncData))]
    public record SyncData : DisplayRecord
    {
        /// <summary>
        /// Declared as object, so the runtime type of the value must be one the serializer can
        /// resolve. IsRequired makes deserialization fail when the element is absent.
        /// </summary>
        [DataMember(IsRequired = true)]
        public object Id { get; init; }

        [DataMember(IsRequired = true)]
        public SyncDataType Type { get; init; }

        /// <summary>
        /// Appends Id and Type to the base display; FileSyncData calls this override first and then
        /// adds its own field.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(Id)
            .Type.Add(Type);
    }

    [DataContract(Namespace = "http://officeexpress.leap.com.au/data")]
    public record JsonSyncData : SyncData
    {
        /// <summary>
        /// Gives a constructed instance an empty string instead of null. DataContractSerializer
        /// does not run constructors, so a deserialized instance takes its value from the payload
        /// instead.
        /// </summary>
        public JsonSyncData() => JsonContent = string.Empty;
        
        [DataMember(IsRequired = true)]
        public string JsonContent { get; init; }
    }

    [DataContract(Namespace = "http://officeexpress.leap.com.au/data")]
    public record FileSyncData : SyncData
    {
        /// <summary>
        /// Same empty-string default as JsonSyncData; it applies only to instances built in code.
        /// </summary>
        public FileSyncData() => File = string.Empty;

        [DataMember(IsRequired = true)]
        public string File { get; init; }

        /// <summary>
        /// Adds File to the Data section after the Id and Type written by SyncData.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(File)
            ;
    }
}

namespace UniversalMigrator.Connectivity.LeapDesktop
{
    /// <summary>
    /// The namespace is one literal split across two lines; the joined text must match the service
    /// contract exactly, or no members will bind.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/OfficeExpress.Contracts.DataContract" +
        "s")]
    public record DataFile : DisplayRecord
    {
        
        /// <summary>
        /// Readonly backing fields are written only through the init accessors, so values are fixed
        /// once the object is initialized or deserialized.
        /// </summary>
        private readonly string location = string.Empty;
        
        private readonly SyncDataType dataType;
        
        private readonly long length;
        
        /// <summary>
        /// Not required, so a missing element leaves default(SyncDataType).
        /// </summary>
        [DataMember()]
        public SyncDataType DataType
        {
            get
            {
                return dataType;
            }
            init
            {
                dataType = value;
            }
        }
        
        [DataMember(IsRequired = true)]
        public long Length
        {
            get
            {
                return length;
            }
            init
            {
                length = value;
            }
        }
        
        [DataMember(IsRequired = true)]
        public string Location
        {
            get
            {
                return location;
            }
            init
            {
                location = value;
            }
        }

        /// <summary>
        /// Builds an unnamespaced element with children in the order Length, Location, DataType.
        /// For example, a length of 1024 becomes &lt;Length&gt;1024&lt;/Length&gt;, and the enum is
        /// written as its ToString text.
        /// </summary>
        public XElement ToXml()
            => new XElement("DataFile",
                new XElement("Length", Length),
                new XElement("Location", Location),
                new XElement("DataType", DataType)
                );

        /// <summary>
        /// Display order is type, then location, then length as a postfix.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(DataType)
            .Data.Add(Location)
            .Postfix.Add(Length);
    }
}


namespace UniversalMigrator.Connectivity.LeapDesktop
{
    /// <summary>
    /// An empty subclass whose only role is to attach its own collection contract namespace to a
    /// list of DataFile.
    /// </summary>
    [CollectionDataContract(Namespace = "http://schemas.datacontract.org/2004/07/OfficeExpress.Contracts.DataCont" +
        "racts")]
    public class DataFileList : Collection<DataFile>
    {
    }
}

namespace UniversalMigrator.Connectivity.LeapDesktop
{
    /// <summary>
    /// With no Namespace given, the contract namespace is derived from the CLR namespace. Every
    /// member is optional, so missing elements keep Guid.Empty, null or 0.
    /// </summary>
    [DataContract]
    public record AsyncResponse : DisplayRecord
    {
        
        private readonly Guid instanceId;
        
        private readonly string jsonResult;
        
        /// <summary>
        /// An integer code; no mapping of its values is made here.
        /// </summary>
        private readonly int processStatus;

        private readonly Guid requestId;

        private readonly int requestType;

        [DataMember()]
        public Guid InstanceId
        {
            get
            {
                return instanceId;
            }
            init
            {
                instanceId = value;
            }
        }
        
        [DataMember()]
        public string JsonResult
        {
            get
            {
                return jsonResult;
            }
            init
            {
                jsonResult = value;
            }
        }
        
        [DataMember()]
        public int ProcessStatus
        {
            get
            {
                return processStatus;
            }
            init
            {
                processStatus = value;
            }
        }
        
        [DataMember()]
        public Guid RequestId
        {
            get
            {
                return requestId;
            }
            init
            {
                requestId = value;
            }
        }
        
        [DataMember()]
        public int RequestType
        {
            get
            {
                return requestType;
            }
            init
            {
                requestType = value;
            }
        }
    }
}

namespace UniversalMigrator.Connectivity.LeapDesktop
{
    /// <summary>
    /// Unlike the other records, this one uses mutable fields and set accessors. Because record
    /// equality and hash code are computed from these fields, changing Type or Version after
    /// storing an instance in a hash-based collection breaks its lookup.
    /// </summary>
    [DataContract]
    public record AdminDataVersion : DisplayRecord
    {
        
        private string type;
        
        private int version;
        
        [DataMember(IsRequired = true)]
        public string Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
        
        [DataMember(IsRequired = true)]
        public int Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }
    }

    /// <summary>
    /// The default collection contract namespace applies here, unlike DataFileList, which sets one
    /// explicitly.
    /// </summary>
    [CollectionDataContract]
    public class AdminDataVersionList : Collection<AdminDataVersion>
    {
    }
}
