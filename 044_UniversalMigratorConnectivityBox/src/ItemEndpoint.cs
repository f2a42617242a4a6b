/*
 * Builds offset-paged walkers over a folder's direct children, with the root folder as a shortcut
 * that passes FolderEndpoint.RootId.
 */
using System.Collections.Immutable;
using System.Net.Http;
using Box.Sdk.Gen.Managers;
using Box.Sdk.Gen.Schemas;

namespace UniversalMigrator.Connectivity.Box;

public static class ItemEndpoint
{
    /// <summary>
    /// Union of the folder and file field lists, so one request returns the properties needed for
    /// whichever kind each child is; any name in both lists appears twice.
    /// </summary>
    public static ImmutableArray<string> DefaultFields { get; }
    = [
        .. FolderEndpoint.DefaultFields,
        .. FileEndpoint.DefaultFields
    ];
    
    public static ConcurrentPageWalker<Item> GetRootChildrenQuery(
        this IFoldersManager This)
        => This.GetChildrenQuery(FolderEndpoint.RootId);
        
    public static ConcurrentPageWalker<Item> GetChildrenQuery(
        this IFoldersManager This,
        string Id)
        => new()
        {
            GetId = x => x.FileFull?.Id ?? x.FolderMini?.Id ?? x.WebLink?.Id,
            GetPageAsync = async x =>
            {
                // Id is the parent folder whose children are listed.
                var resp = await This.GetFolderItemsAsync(
                    Id,
                    new GetFolderItemsQueryParams
                    {
                        Fields = DefaultFields,
                        Offset = x.Page * x.PageSize,
                        Limit = x.PageSize
                    },
                    cancellationToken: x.Token
                );

                return new GetPageResponse<Item>
                {
                    Values = resp?.Entries.EmptyIfNull().ToImmutableArray()
                };
            }
        };
}
