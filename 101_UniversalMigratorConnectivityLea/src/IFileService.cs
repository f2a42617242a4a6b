/*
 * Declares the SOAP file service contract twice, as IFileServiceAsync with Task-returning
 * operations and IFileService with blocking ones. Both use the same namespace, operation names and
 * parameters, and both resolve to the contract name IFileService, so either can talk to the same
 * service. Operations cover deleting documents and files, fetching whole or partial documents and
 * files, document register files, content apps, table file streams and upload URLs, and storing
 * files. Any operation added to one interface must be added to the other to keep them in step.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.Threading.Tasks;

/// <summary>
/// Name is needed here: without it WCF would take the interface name IFileServiceAsync and the
/// contract would no longer match the service.
/// </summary>
[ServiceContract(Namespace = SoapConfiguration.ServiceNamespace, Name = SoapConfiguration.FileServiceName)]
public interface IFileServiceAsync
{
    /// <summary>
    /// Delete operations address a file by firm GUID plus a path relative to that firm.
    /// </summary>
    [OperationContract]
    Task DeleteDocument(Guid firmGuid, string relativePath);

    [OperationContract]
    Task DeleteFile(Guid firmGuid, string relativePath);

    [OperationContract]
    Task<RemoteFileInfo> GetContentApp(FileRequest request);

    [OperationContract]
    Task<string> GetContentDatabaseUrl(string filename);

    [OperationContract]
    Task<RemoteFileInfo> GetDocument(FileRequest request);

    [OperationContract]
    Task<RemoteFileInfo> GetDocumentRegister(FileRequest request);

    [OperationContract]
    Task<RemoteFileInfo> GetFile(FileRequest request);

    [OperationContract]
    Task<RemoteFileInfo> GetPartialDocument(FileRequest request);

    [OperationContract]
    Task<RemoteFileInfo> GetPartialFile(FileRequest request);

    /// <summary>
    /// Unlike the other fetches, this takes a list of table ids and returns a raw stream rather
    /// than a RemoteFileInfo.
    /// </summary>
    [OperationContract]
    Task<Stream> GetTableFiles(List<string> tableIds);

    [OperationContract]
    Task<string> GetUrlForDocumentUpload(Guid firmId, string filename);

    /// <summary>
    /// Put operations send a RemoteFileInfo and return nothing, so a caller learns of a failure
    /// only from a fault or exception.
    /// </summary>
    [OperationContract]
    Task PutDocument(RemoteFileInfo file);

    [OperationContract]
    Task PutDocumentRegister(RemoteFileInfo file);

    [OperationContract]
    Task PutFile(RemoteFileInfo file);
}

/// <summary>
/// No Name is given, so WCF uses the interface name IFileService, which equals FileServiceName used
/// by the async form.
/// </summary>
[ServiceContract(Namespace = SoapConfiguration.ServiceNamespace)]
public interface IFileService
{
    [OperationContract]
    void DeleteDocument(Guid firmGuid, string relativePath);

    [OperationContract]
    void DeleteFile(Guid firmGuid, string relativePath);

    [OperationContract]
    RemoteFileInfo GetContentApp(FileRequest request);

    [OperationContract]
    string GetContentDatabaseUrl(string filename);

    [OperationContract]
    RemoteFileInfo GetDocument(FileRequest request);

    [OperationContract]
    RemoteFileInfo GetDocumentRegister(FileRequest request);

    [OperationContract]
    RemoteFileInfo GetFile(FileRequest request);

    [OperationContract]
    RemoteFileInfo GetPartialDocument(FileRequest request);

    [OperationContract]
    RemoteFileInfo GetPartialFile(FileRequest request);

    [OperationContract]
    Stream GetTableFiles(List<string> tableIds);

    [OperationContract]
    string GetUrlForDocumentUpload(Guid firmId, string filename);

    [OperationContract]
    void PutDocument(RemoteFileInfo file);

    [OperationContract]
    void PutDocumentRegister(RemoteFileInfo file);

    [OperationContract]
    void PutFile(RemoteFileInfo file);
}
