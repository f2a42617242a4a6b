/*
 * Adapts a synchronous IFileService so that it also satisfies IFileServiceAsync. The synchronous
 * members forward each call unchanged to the wrapped service. The asynchronous members run that
 * same synchronous call on the thread pool through Task.Run, and they are implemented explicitly
 * because their names clash with the synchronous ones. Both paths therefore share one underlying
 * service instance, so whatever that service does on each call happens whichever interface the
 * caller uses.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

[System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "For legacy reasons.")]
public class IFileServiceAsyncWrapper(
    IFileService service
) : IFileService, IFileServiceAsync
{
    /// <summary>
    /// Protected so derived wrappers can call the inner service directly; it is set once from the
    /// primary constructor parameter and never replaced.
    /// </summary>
    protected IFileService Service { get; } = service;

    /// <summary>
    /// Synchronous members block the caller for the whole remote call, exactly as the wrapped
    /// service does.
    /// </summary>
    public void DeleteDocument(Guid firmGuid, string relativePath)
        => Service.DeleteDocument(firmGuid, relativePath);

    public void DeleteFile(Guid firmGuid, string relativePath)
        => Service.DeleteFile(firmGuid, relativePath);

    public RemoteFileInfo GetContentApp(FileRequest request)
        => Service.GetContentApp(request);

    public string GetContentDatabaseUrl(string filename)
        => Service.GetContentDatabaseUrl(filename);

    public RemoteFileInfo GetDocument(FileRequest request)
        => Service.GetDocument(request);

    public RemoteFileInfo GetDocumentRegister(FileRequest request)
        => Service.GetDocumentRegister(request);

    public RemoteFileInfo GetFile(FileRequest request)
        => Service.GetFile(request);

    public RemoteFileInfo GetPartialDocument(FileRequest request)
        => Service.GetPartialDocument(request);

    public RemoteFileInfo GetPartialFile(FileRequest request)
        => Service.GetPartialFile(request);

    public Stream GetTableFiles(List<string> tableIds)
        => Service.GetTableFiles(tableIds);

    public string GetUrlForDocumentUpload(Guid firmId, string filename)
        => Service.GetUrlForDocumentUpload(firmId, filename);

    public void PutDocument(RemoteFileInfo file)
        => Service.PutDocument(file);

    public void PutDocumentRegister(RemoteFileInfo file)
        => Service.PutDocumentRegister(file);

    public void PutFile(RemoteFileInfo file)
        => Service.PutFile(file);

    /// <summary>
    /// Task.Run moves the blocking call onto a pool thread, so each call still holds a thread until
    /// it finishes. Exceptions from the service are stored in the returned task and surface when it
    /// is awaited, not at this call.
    /// </summary>
    Task IFileServiceAsync.DeleteDocument(Guid firmGuid, string relativePath)
        => Task.Run(() => Service.DeleteDocument(firmGuid, relativePath));

    Task IFileServiceAsync.DeleteFile(Guid firmGuid, string relativePath)
        => Task.Run(() => Service.DeleteFile(firmGuid, relativePath));

    Task<RemoteFileInfo> IFileServiceAsync.GetContentApp(FileRequest request)
        => Task.Run(() => Service.GetContentApp(request));

    Task<string> IFileServiceAsync.GetContentDatabaseUrl(string filename)
        => Task.Run(() => Service.GetContentDatabaseUrl(filename));

    Task<RemoteFileInfo> IFileServiceAsync.GetDocument(FileRequest request)
        => Task.Run(() => Service.GetDocument(request));

    Task<RemoteFileInfo> IFileServiceAsync.GetDocumentRegister(FileRequest request)
        => Task.Run(() => Service.GetDocumentRegister(request));

    Task<RemoteFileInfo> IFileServiceAsync.GetFile(FileRequest request)
        => Task.Run(() => Service.GetFile(request));

    Task<RemoteFileInfo> IFileServiceAsync.GetPartialDocument(FileRequest request)
        => Task.Run(() => Service.GetPartialDocument(request));

    Task<RemoteFileInfo> IFileServiceAsync.GetPartialFile(FileRequest request)
        => Task.Run(() => Service.GetPartialFile(request));

    Task<string> IFileServiceAsync.GetUrlForDocumentUpload(Guid firmId, string filename)
        => Task.Run(() => Service.GetUrlForDocumentUpload(firmId, filename));

    Task IFileServiceAsync.PutDocument(RemoteFileInfo file)
        => Task.Run(() => Service.PutDocument(file));

    Task IFileServiceAsync.PutDocumentRegister(RemoteFileInfo file)
        => Task.Run(() => Service.PutDocumentRegister(file));

    Task IFileServiceAsync.PutFile(RemoteFileInfo file)
        => Task.Run(() => Service.PutFile(file));

    /// <summary>
    /// Like every explicit member here, this is reachable only through an IFileServiceAsync
    /// reference; on a wrapper-typed reference the same name resolves to the synchronous member.
    /// </summary>
    Task<Stream> IFileServiceAsync.GetTableFiles(List<string> tableIds)
        => Task.Run(() => Service.GetTableFiles(tableIds));
}
