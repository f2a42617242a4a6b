/*
 * Fetches folder metadata through the Box SDK folders manager with a fixed field list.
 * GetRootAsync is GetAsync applied to the root folder id taken from the resources.
 */
using System.Collections.Immutable;
using Box.Sdk.Gen.Managers;
using Box.Sdk.Gen.Schemas;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Box;

public static class FolderEndpoint
{
    /// <summary>
    /// The resource constant that GetRootAsync passes as the root folder's id.
    /// </summary>
    public static string RootId { get; }
        = Constants.Resources.RootFolderId;
    /// <summary>
    /// Unlike the file list, this has no hash or version fields.
    /// </summary>
    public static ImmutableArray<string> DefaultFields { get; }
        = [
            "type",
            "id",
            "sequence_id",
            "name",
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
            "modified_by"
            ];
    public static Task<FolderFull> GetRootAsync(this IFoldersManager This,CancellationToken Token=default)
        => This.GetAsync(RootId, Token);
    /// <summary>
    /// Returns the SDK's task without awaiting it. DefaultFields is sent as the field selection and
    /// the token is passed for cancellation.
    /// </summary>
    public static Task<FolderFull> GetAsync(this IFoldersManager This,string Id, CancellationToken Token=default)
        => This.GetFolderByIdAsync(
                                    Id,
                                    new()
                                    {
                                        Fields = DefaultFields
                                    },
                                    new(new()),
                                    Token
                                    );
}
