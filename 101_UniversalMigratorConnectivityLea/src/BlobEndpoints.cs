namespace UniversalMigrator.Connectivity.LeapDesktop;

/// <summary>
/// The blob stores, each read through its own operation of the client's file service: firm
/// documents, document register entries, the synchronised data files, and the precedents of the
/// content application.
/// </summary>
public class DocumentBlobEndpoint : Endpoint, IBlobEndpoint
{
	public Task<RemoteFileInfo> DownloadAsync(FileRequest Request) => ApiClient.FileService.GetDocument(Request);
}

public class DocumentRegisterBlobEndpoint : Endpoint, IBlobEndpoint
{
	public Task<RemoteFileInfo> DownloadAsync(FileRequest Request) => ApiClient.FileService.GetDocumentRegister(Request);
}

public class FileBlobEndpoint : Endpoint, IBlobEndpoint
{
	public Task<RemoteFileInfo> DownloadAsync(FileRequest Request) => ApiClient.FileService.GetFile(Request);
}

public class PrecedentBlobEndpoint : Endpoint, IBlobEndpoint
{
	public Task<RemoteFileInfo> DownloadAsync(FileRequest Request) => ApiClient.FileService.GetContentApp(Request);
}
