// Stands in for Box.Sdk.Gen.Managers IFileMetadataManager and IFolderMetadataManager (Box.Sdk.Gen,
// not served): GET /files/{id}/metadata and GET /folders/{id}/metadata of Box's REST API.
using Box.Sdk.Gen.Internal;
using Box.Sdk.Gen.Schemas;
using static Box.Sdk.Gen.Internal.BoxNetwork;

namespace Box.Sdk.Gen.Managers;

public interface IFileMetadataManager
{
	Task<Metadatas> GetFileMetadataAsync(string fileId, GetFileMetadataHeaders? headers = default, CancellationToken cancellationToken = default);
}

public interface IFolderMetadataManager
{
	Task<Metadatas> GetFolderMetadataAsync(string folderId, GetFolderMetadataHeaders? headers = default, CancellationToken cancellationToken = default);
}

internal sealed class FileMetadataManager(BoxNetwork Network) : IFileMetadataManager
{
	public Task<Metadatas> GetFileMetadataAsync(string fileId, GetFileMetadataHeaders? headers = default, CancellationToken cancellationToken = default)
		=> Network.SendAsync<Metadatas>(() => new HttpRequestMessage(HttpMethod.Get, Url(ApiUrl, $"/files/{Uri.EscapeDataString(fileId)}/metadata")).With(headers), cancellationToken);
}

internal sealed class FolderMetadataManager(BoxNetwork Network) : IFolderMetadataManager
{
	public Task<Metadatas> GetFolderMetadataAsync(string folderId, GetFolderMetadataHeaders? headers = default, CancellationToken cancellationToken = default)
		=> Network.SendAsync<Metadatas>(() => new HttpRequestMessage(HttpMethod.Get, Url(ApiUrl, $"/folders/{Uri.EscapeDataString(folderId)}/metadata")).With(headers), cancellationToken);
}

public class GetFileMetadataHeaders(Dictionary<string, string?>? extraHeaders = default) : BoxHeaders(extraHeaders);

public class GetFolderMetadataHeaders(Dictionary<string, string?>? extraHeaders = default) : BoxHeaders(extraHeaders);
