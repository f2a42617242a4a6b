/*
 * Adds file helpers to the Box SDK managers. One fetches a file's metadata limited to
 * DefaultFields, and the other downloads a file's content, optionally a given version, into a
 * temporary file.
 */
using Box.Sdk.Gen.Managers;
using Box.Sdk.Gen.Schemas;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
namespace UniversalMigrator.Connectivity.Box;

public static class FileEndpoint
{
    /// <summary>
    /// The field selection sent by GetAsync, which includes the file's version, size and hash.
    /// </summary>
    public static ImmutableArray<string> DefaultFields { get; }
        = [
            "type",
            "id",
            "sequence_id",
            "name",
            "sha1",
            "file_version",
            "description",
            "size",
            "path_collection",
            "created_at",
            "modified_at",
            "trashed_at",
            "purged_at",
            "content_created_at",
            "content_modified_at",
            "created_by",
            "modified_by",
            "version_number",
            "comment_count",
            "extension",
            "is_package"
        ];
    
    /// <summary>
    /// Passes DefaultFields as the field selection and forwards the token for cancellation.
    /// </summary>
    public static async Task<FileFull> GetAsync(this IFilesManager This,string Id, CancellationToken Token = default) 
        => await This.GetFileByIdAsync(
                                    Id,
                                    new()
                                    {
                                        Fields = DefaultFields
                                    },
                                    new(new()),
                                    Token
                                    );
    public static async Task<System.IO.TemporaryFile> DownloadAsync(this IDownloadsManager This,string Id, string? VersionId = default,CancellationToken Token=default)
    {
        TemporaryFile ret = null;
        // A blank id returns null without calling the API.
        if (Id.IsNotBlank())
        {
            // A null VersionId leaves the version unset in the query. The download stream is
            // disposed when the method returns, after its content has been copied into the
            // temporary file.
            using var stream = await This.DownloadFileAsync(Id,new()
                                                                {
                                                                    Version = VersionId
                                                                },new DownloadFileHeaders(),Token);
            ret = await stream.ToTemporaryFileAsync(Token);
        }
        return ret;
    }
}
