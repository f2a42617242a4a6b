/*
 * Lists attachments through the inherited JSON endpoint and downloads a single attachment by id
 * into a temporary file.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class AttachmentEndpoint : JsonEndpoint<AttachmentListJson>
{
    public AttachmentEndpoint(ApiClient ApiClient)
        : base(ApiClient, ApiClient.Shard.AttachmentListApi)
    {
    }

    public Task<TemporaryFile?> DownloadAsync(string Id, CancellationToken Token = default)
    {
        // The id is appended directly to the download path. The returned file may be null, so
        // callers must check it.
        var fragment = ApiClient.Shard.AttachmentDownloadApi + Id;
        return GetStreamAsync(fragment, Token);
    }
}
