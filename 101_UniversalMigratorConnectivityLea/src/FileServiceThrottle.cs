/*
 * Wraps each method of IFileServiceAsync shown here so that every file, document, document
 * register, upload URL and table file request goes through DefaultEndpointThrottle's InvokeAsync.
 * Each request is a lambda that calls the wrapped Base with identical arguments. The result is
 * whatever the wrapped call returns: a plain Task for deletes and puts, RemoteFileInfo for reads,
 * a string for URLs and a Stream for table files. None of these methods takes a cancellation
 * token.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using System.Web;
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class FileServiceThrottle(IFileServiceAsync Base)
    : DefaultEndpointThrottle<IFileServiceAsync>(Base), IFileServiceAsync
{
    /// <summary>
    /// This returns a Task with no result, so it resolves to the InvokeAsync overload that accepts
    /// a Func&lt;Task&gt; rather than one that yields a value.
    /// </summary>
    public Task DeleteDocument(Guid firmGuid, string relativePath)
    {
        return InvokeAsync(() => Base.DeleteDocument(firmGuid, relativePath));
    }

    public Task DeleteFile(Guid firmGuid, string relativePath)
    {
        return InvokeAsync(() => Base.DeleteFile(firmGuid, relativePath));
    }

    public Task<RemoteFileInfo> GetContentApp(FileRequest request)
    {
        return InvokeAsync(() => Base.GetContentApp(request));
    }

    public Task<string> GetContentDatabaseUrl(string filename)
    {
        return InvokeAsync(() => Base.GetContentDatabaseUrl(filename));
    }

    public Task<RemoteFileInfo> GetDocument(FileRequest request)
    {
        return InvokeAsync(() => Base.GetDocument(request));
    }

    public Task<RemoteFileInfo> GetDocumentRegister(FileRequest request)
    {
        return InvokeAsync(() => Base.GetDocumentRegister(request));
    }

    public Task<RemoteFileInfo> GetFile(FileRequest request)
    {
        return InvokeAsync(() => Base.GetFile(request));
    }

    public Task<RemoteFileInfo> GetPartialDocument(FileRequest request)
    {
        return InvokeAsync(() => Base.GetPartialDocument(request));
    }

    public Task<RemoteFileInfo> GetPartialFile(FileRequest request)
    {
        return InvokeAsync(() => Base.GetPartialFile(request));
    }

    /// <summary>
    /// The lambda captures the list reference, not a copy, so changes made to tableIds before the
    /// delegate runs reach the wrapped call.
    /// </summary>
    public Task<Stream> GetTableFiles(List<string> tableIds)
    {
        return InvokeAsync(() => Base.GetTableFiles(tableIds));
    }

    public Task<string> GetUrlForDocumentUpload(Guid firmId, string filename)
    {
        return InvokeAsync(() => Base.GetUrlForDocumentUpload(firmId, filename));
    }

    public Task PutDocument(RemoteFileInfo file)
    {
        return InvokeAsync(() => Base.PutDocument(file));
    }

    public Task PutDocumentRegister(RemoteFileInfo file)
    {
        return InvokeAsync(() => Base.PutDocumentRegister(file));
    }

    public Task PutFile(RemoteFileInfo file)
    {
        return InvokeAsync(() => Base.PutFile(file));
    }
}
