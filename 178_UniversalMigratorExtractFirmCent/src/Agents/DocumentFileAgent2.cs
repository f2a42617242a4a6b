/*
 * Walks document folder trees to find files, then records a date for each included version of each
 * file in a custom cache table. GetItemsAsync merges three kinds of root: the firm library, each
 * user's My Documents folder and each matter's folder. The two ExtractItemsAsync overloads expand
 * each root by listing a folder, recursing into its subfolders and yielding a context only for
 * files. ConvertItemAsync takes each file context and resolves each version's date from the
 * file-system cache, then from an earlier extracted value, and only then from a fresh download.
 */
using System.IO;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;
using UniversalMigrator.Connectivity.FirmCentral.Document.SpecialFolders;
using UniversalMigrator.Connectivity.FirmCentral.Document.Versions;
using UniversalMigrator.Connectivity.FirmCentral.Matters.List;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.VirtualRecords.Matter;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class DocumentFileAgent2 :
    Agent<DocumentFileAgentContext2, Include_Any>
{
    public required Include_DocumentFolder Include_DocumentFolder
    { protected get; init; }

    public required Include_DocumentFile Include_DocumentFile
    { protected get; init; }

    public required Include_DocumentFileVersion Include_DocumentFileVersion
    { protected get; init; }

    public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath
    { protected get; init; }

    /// <summary>
    /// Matters and SpecialFolders are used with the default client only; each user client fetches
    /// its own special folders in ExtractMyDocumentsAsync.
    /// </summary>
    public required MatterListApiCache Matters
    { protected get; init; }

    public required SpecialFoldersApiCache SpecialFolders
    { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileAgentContext2 Input,
        QueryExtractorInputContext InputContext)
    {
        var ApiClient = Input.Document.ApiClient;
        var ContainerId = Input.Document.ContainerId;
        var ContainerType = Input.Document.ContainerType;
        var Document = Input.Document.Item;

        // A document whose Versions is null produces no items, and a version rejected by
        // Include_DocumentFileVersion is skipped before any cache is checked.
        foreach(var Version in Document.Versions ?? [])
        {
            if(!Include_DocumentFileVersion.Include(Version))
            {
                continue;
            }

            DateTime CachedDate;

            #region File System Cache

            // A file-system cache hit wins. If it holds no date, the version's DateCreated is
            // used, and if that is also null the date is DateTime.MinValue.
            if(Include_DocumentContent_CachePath.TryGetCachedDate(Version.DocumentVersionId, out var FileSystemValue))
            {
                CachedDate = FileSystemValue ?? Version.DateCreated ?? DateTime.MinValue;
            }
            else if(ParsingExtensions.ParseValueOnly<DateTime>(await Agency.ExtractValues.GetAsync(Context,
                        typeof(DB.CustomCache).GetField(nameof(DB.CustomCache.LastUpdated))!,
                        Version.DocumentVersionId))
                    is (IsSet: true, { } LastUpdated))
            {
                // Reached only when the file-system cache misses and a LastUpdated value for this
                // version id was already extracted, is set and is not null.
                CachedDate = LastUpdated;
            }
            else
            {
                // The local function is passed instead of a started task, so no download request
                // begins until DownloadAsync calls it; the date it returns becomes the cached
                // date.
                CachedDate = await Include_DocumentContent_CachePath.DownloadAsync(Version.DocumentVersionId, Download);
            }

            Task<TemporaryFile> Download()
            {
                return ApiClient.Documents.DownloadVersionAsync(ContainerId, ContainerType, Document.Id, Version.DocumentVersionId);
            }

            #endregion

            // One CustomCache row is emitted per included version, and its Key and LastUpdated are
            // the same field and key that the second branch above looks up.
            yield return new ImportItem<DB.CustomCache>(new DB.CustomCache()
            {
                Key = Version.DocumentVersionId,
                LastUpdated = CachedDate,
            });
        }
    }

    protected override IAsyncEnumerable<DocumentFileAgentContext2> GetItemsAsync(CancellationToken Token)
    {
        // Without a default client nothing is extracted, including the per-user My Documents
        // roots.
        if(ApiClients.DefaultClient is not { } ApiClient)
        {
            return AsyncEnumerable.Empty<DocumentFileAgentContext2>();
        }

        var Agents = new List<IAsyncEnumerable<DocumentFileAgentContext2>>();

        Agents.Add(ExtractFirmDocumentsAsync(ApiClient, SpecialFolders.Value, Token));

        // Each user client contributes its own My Documents root.
        Agents.AddRange(ApiClients.ByUser.Select(static x => x.Value)
            .Select(UserApiClient => ExtractMyDocumentsAsync(UserApiClient, Token)));

        // A matter without an Id contributes an empty stream.
        Agents.AddRange(Matters.SafeValues.Select(Matter => ExtractMatterDocumentsAsync(ApiClient, Matter, Token)));

        // All roots feed one merged stream, and AgentConcurrency.WebRequests is handed to
        // MergeAsync through a delegate rather than as a fixed value.
        return Agents.MergeAsync(() => AgentConcurrency.WebRequests);
    }

    protected async IAsyncEnumerable<DocumentFileAgentContext2> ExtractMatterDocumentsAsync(ApiClient ApiClient, MatterJson Matter, CancellationToken Token)
    {
        if(Matter.Id is not { } MatterId)
        {
            yield break;
        }

        // For a matter, ParentId and DirectParentId both start as the matter id. Item is replaced
        // for each content item before anything is yielded.
        var Context = new DocumentFileAgentContext2()
        {
            ParentId = MatterId,
            ParentType = MigrationDbContextTables.MatterPacket,
            DirectParentId = MatterId,
            DirectParentType = ContentFolderType.MatterFolder,
            Item = default!,
            Path = [],
            PathNames = [],
        };

        await foreach(var Item in ExtractItemsAsync(ApiClient, Context, MatterId, ContentFolderType.MatterFolder, Token))
        {
            yield return Item;
        }
    }

    protected async IAsyncEnumerable<DocumentFileAgentContext2> ExtractMyDocumentsAsync(ApiClient ApiClient, CancellationToken Token)
    {
        var Response = await ApiClient.Folders.GetSpecialFoldersAsync(Token);

        await foreach(var Item in ExtractMyDocumentsAsync(ApiClient, Response, Token))
        {
            yield return Item;
        }
    }

    protected async IAsyncEnumerable<DocumentFileAgentContext2> ExtractMyDocumentsAsync(ApiClient ApiClient, SpecialFolderResponseJson Response, CancellationToken Token)
    {
        if(Response?.MyDocuments?.Id is not { } ParentId)
        {
            yield break;
        }

        // The current user of this client picks the private-documents virtual matter that owns
        // these files; if the user is null, Id receives a null guid.
        var User = await ApiClient.Users.GetCurrentUserAsync(Token);

        var Context = new DocumentFileAgentContext2()
        {
            ParentId = VirtualRecords.Matter.PrivateDocuments.Id(User?.PrismGuid),
            ParentType = MigrationDbContextTables.MatterPacket,
            DirectParentId = ParentId,
            DirectParentType = ContentFolderType.OtherFolder,
            Item = default!,
            Path = [],
            PathNames = [],
        };

        await foreach(var Item in ExtractItemsAsync(ApiClient, Context, ParentId, ContentFolderType.OtherFolder, Token))
        {
            yield return Item;
        }
    }

    protected async IAsyncEnumerable<DocumentFileAgentContext2> ExtractFirmDocumentsAsync(ApiClient ApiClient, SpecialFolderResponseJson Response, CancellationToken Token)
    {
        if(Response?.FirmLibrary?.Id is not { } ParentId)
        {
            yield break;
        }

        // Files in the firm library belong to the FirmDocuments virtual matter, not to the library
        // folder's own id.
        var Context = new DocumentFileAgentContext2()
        {
            ParentId = VirtualRecords.Matter.FirmDocuments.Id,
            ParentType = MigrationDbContextTables.MatterPacket,
            DirectParentId = ParentId,
            DirectParentType = ContentFolderType.OtherFolder,
            Item = default!,
            Path = [],
            PathNames = [],
        };

        await foreach(var Item in ExtractItemsAsync(ApiClient, Context, ParentId, ContentFolderType.OtherFolder, Token))
        {
            yield return Item;
        }
    }

    protected async IAsyncEnumerable<DocumentFileAgentContext2> ExtractItemsAsync(ApiClient ApiClient, DocumentFileAgentContext2 Context, string ParentId, ContentFolderType ParentType, CancellationToken Token)
    {
        // DirectParentId and DirectParentType are overwritten at each folder level, so a file's
        // context names the folder it sits in, while ParentId stays the root's matter or virtual
        // record.
        var NewContext = Context with
        {
            DirectParentId = ParentId,
            DirectParentType = ParentType,
        };

        // If the response or its Contents is null, the folder yields nothing.
        var Response = await ApiClient.Folders.ListAllAsync(ParentId, ParentType, ApiPaging.DefaultMinimumOrder, 500, ApiPaging.DefaultCondition);

        // Each child is expanded by the per-content overload, and the child streams are merged
        // into this folder's output.
        await foreach(var Item in (Response?.Contents).EmptyIfNull().Select(x => ExtractItemsAsync(ApiClient, NewContext, x, Token)).MergeAsync())
        {
            yield return Item;
        }
    }

    protected async IAsyncEnumerable<DocumentFileAgentContext2> ExtractItemsAsync(ApiClient ApiClient, DocumentFileAgentContext2 ParentContext, ContentJson Content, CancellationToken Token)
    {
        // Only folders extend Path and PathNames, so these hold just the folders above an item.
        // For example, a file at Firm Library/A/B/doc gets PathNames [A, B], with DirectParentId
        // set to B's id. A folder with a null name is added through Coalesce.
        var Context = ParentContext with
        {
            Item = Content,

            Path = Content.IsFolder is true
                ? ParentContext.Path.Add(Content)
                : ParentContext.Path,

            PathNames = Content.IsFolder is true
                ? ParentContext.PathNames.Add(Content.Name.Coalesce())
                : ParentContext.PathNames,
        };

        // A folder is never yielded itself, and a folder without an Id is dropped together with
        // everything under it.
        if(Content.IsFolder is true)
        {
            if(Content.Id is not { } FolderId)
            {
                yield break;
            }

            await foreach(var Item in ExtractItemsAsync(ApiClient, Context, FolderId, ContentFolderType.OtherFolder, Token))
            {
                yield return Item;
            }

            yield break;
        }

        // Only files reach this line, each carrying its direct parent and the folder path above
        // it.
        yield return Context;
    }
}
