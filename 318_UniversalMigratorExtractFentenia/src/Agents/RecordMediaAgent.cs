/*
 * Reads document blobs from the blob database instead of the legacy one. It yields frames only
 * when test code is enabled. For each blob, it finds a cache path under DocumentContent and asks
 * DocumentFileComparer to compare against it. The content is passed as a callback that writes the
 * blob's bytes to a temporary file. Any exceptions that come back are turned into
 * DocumentFileVersion frames.
 */
using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Agents;

internal class RecordMediaAgent : Agent<Blob, Include_Any>
{
    public required Include_TestCode Include_TestCode { protected get; init; }
    public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }
    public required BlobDatabase BlobDb { protected get; init; }

    protected override IAsyncEnumerable<Blob> GetItemsAsync(CancellationToken Token)
        => BlobDb.ListAsync<Blob>(Token);

    protected override async IAsyncEnumerable<Object> ConvertItemAsync(Blob Input, QueryExtractorInputContext InputContext)
    {
        if (Include_TestCode.IsEnabled())
        {
            // The path is DocumentContent, then the folder segments from FolderizeId for this
            // blob's ID, then the name "index".
            var FullPath = Include_DocumentContent_CachePath.JoinPath([MigrationDbContextTables.DocumentContent, .. DocumentContentPacket.FolderizeId(Input.Id), "index"]);
            var TF = new DocumentFileComparer { FullPath = FullPath };
            var Ex = await TF.AcquireAsync(() => GetContentAsync(Input)).DefaultAwait();
            foreach (var F in Frame.FromExceptions(Ex, "Unknown", MigrationDbContextTables.DocumentFileVersionPacket))
                yield return F;
        }
    }

    /// <summary>
    /// Creates a new temporary file and writes the whole blob into it, then returns the file
    /// without disposing it. The caller takes ownership.
    /// </summary>
    protected async Task<TemporaryFile> GetContentAsync(Blob Input)
    {
        var Ret = TemporaryFile.Create();
        await File.WriteAllBytesAsync(Ret.FullPath, Input.Content)
                .DefaultAwait();

        return Ret;
    }
}
