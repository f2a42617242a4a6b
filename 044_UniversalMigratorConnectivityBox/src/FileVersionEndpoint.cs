/*
 * Builds a page walker over a file's versions, requesting DefaultFields for each version and
 * keying items by Id. FirstVersion exposes a resource constant for callers.
 */
using System.Collections.Immutable;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Box;

public static class FileVersionEndpoint
{
    public static string FirstVersion { get; }
        = Constants.Resources.FirstVersion;
    public static ImmutableArray<string> DefaultFields { get; }
        = [
            "type",
            "sequence_id",
            "modified_at",
            "modified_by",
            "size",
            "created_by",
            "trashed_at",
            "restored_at",
            "sha1",
            "version_number"
        ];
    public static ConcurrentPageWalker<global::Box.Sdk.Gen.Schemas.FileVersionFull> GetQuery(this global::Box.Sdk.Gen.Managers.IFileVersionsManager This,string FileId)
        => new ()
        {
            GetId = x => x.Id,
            GetPageAsync = async x =>
            {
                // Paging works as in the comment query, with the offset set to page times page
                // size. Page 0 with size 50 asks for offset 0, limit 50, and page 1 asks for
                // offset 50.
                var entries = await This.GetFileVersionsAsync(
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
                // A missing response or entry list becomes an empty page.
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
