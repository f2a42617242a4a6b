/*
 * Builds a page walker over one file's comments. Each page is fetched from the comments manager
 * with a fixed field list, and items are keyed by their Id.
 */
using Box.Sdk.Gen.Managers;
using Box.Sdk.Gen.Schemas;
using System.Collections.Immutable;
using System.Net.Http;

using CommentCollection = System.Net.Http.ConcurrentPageWalker<Box.Sdk.Gen.Schemas.CommentFull>;
namespace UniversalMigrator.Connectivity.Box;

public static class FileCommentEndpoint
{
    /// <summary>
    /// Restricts each requested comment to these attributes.
    /// </summary>
    public static ImmutableArray<string> DefaultFields { get; }
        = [
            "item",
            "is_reply_comment",
            "message",
            "tagged_message",
            "created_at",
            "created_by",
            "modified_at"
        ];
    public static CommentCollection GetQuery(this ICommentsManager This,string FileId)
        => new ()
        {
            GetId = x => x.Id,
            GetPageAsync = async x =>
            {
                var entries = await This.GetFileCommentsAsync(
                    FileId,
                    new()
                    {
                        Fields = DefaultFields,
                        Offset = x.Page * x.PageSize,
                        Limit= x.PageSize
                    },
                    new(),
                    x.Token
                    );
                // A null response or entry list yields an empty page instead of an exception.
                return new()
                {
                    Values =
                            (entries
                                ?.Entries)
                                .EmptyIfNull()
                                .ToImmutableArray()
                };
            }
        };
}
