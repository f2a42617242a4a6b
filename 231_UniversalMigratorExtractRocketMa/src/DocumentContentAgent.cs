/*
 * Walks the document tree of each matter in the matter cache through the API and turns every
 * folder and document found into migration packets. GetItemsAsync seeds a stack of async streams
 * with one context per matter. It merges the streams with web-request concurrency, and for each
 * matter or folder it yields, it pushes a new listing stream for that node's children. Each
 * context carries the object path and the folder-name path down to its entry. ConvertItemAsync
 * maps each context to folder, file and latest-version packets, or passes a listing error through
 * unchanged.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.RocketMatter;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Extensions;
using UniversalMigrator.Common.RocketMatter.Agents;

namespace UniversalMigrator.Extract.RocketMatter.Agents;

internal class DocumentContentAgent : Agent<DocumentFileContext, Include_Any>
{
    public required Include_DocumentFolder Include_DocumentFolder
    {
        protected get;
        init;
    }
    public required Include_DocumentFile Include_DocumentFile
    {
        protected get;
        init;
    }
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest
    {
        protected get;
        init;
    }
    public required Include_DocumentContent_CachePath Include_DocumentContent
    {
        protected get;
        init;
    }
    public required Include_MatterNote Include_MatterNote
    {
        protected get;
        init;
    }
    public required MatterReportItemApiCache Matters
    {
        protected get;
        init;
    }
    public required TimeZoneConfigurationApiCache TimeZone
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<DocumentFileContext> GetItemsAsync(CancellationToken Token)
    {
        // With no default API client the agent yields no items at all, not even the matter roots.
        var ApiClient = ApiClients.DefaultClient;

        if (ApiClient is null)
        {
            yield break;
        }

        // The matter set is taken once here, so the roots stream enumerates a fixed array even if
        // the cache changes during the walk.
        var Matters = this.Matters.SafeValues.ToImmutableArray();
        var Roots = ExtractRootsAsync(Matters, Token);

        var Input_Queue = new ConcurrentStack<IAsyncEnumerable<DocumentFileContext>>();
        Input_Queue.Add(Roots);

        // Listings pushed while the merge runs go onto the same stack, and the outer loop runs
        // again as long as any remain.
        while (Input_Queue.Any())
        {
            await foreach (var Context in Input_Queue.GetConsumingEnumerable()
                .MergeAsync(() => AgentConcurrency.WebRequests)
                .WhereIsNotNull()
                .DefaultAwait())
            {
                // A node is yielded before its children are queued, so a matter or folder reaches
                // conversion ahead of its contents.
                yield return Context;

                // A matter lists its top-level entries (folder id null), and a folder lists its
                // own entries. Documents are leaves and queue nothing.
                if (Context.Content is MatterReportItem ProjectEntry)
                {
                    Input_Queue.Add(ExtractMatterItemsAsync(ApiClient, Context, ProjectEntry, Token));
                }
                else if (Context.Content is DocumentContentJson FolderEntry &&
                    FolderEntry.IsFolder)
                {
                    // Matter is set on every root context and copied by the record `with` in
                    // ExtractItemsAsync, so every folder context carries one.
                    Input_Queue.Add(ExtractFolderItemsAsync(ApiClient, Context, Context.Matter!, FolderEntry, Token));
                }
            }
        }
    }

    /// <summary>
    /// A folder becomes a document folder of its matter; a document becomes a document file in
    /// its folder with one version, whose content is downloaded into the cache path. A deleted
    /// entry is kept as deleted; a failed listing or download is kept as an error.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileContext Input, AgentContext InputContext)
    {
        if (Input.Content is Exception Error)
        {
            yield return Error;
        }
        else if (Input.Content is DocumentContentJson Document)
        {
            // DocumentId is preferred over Id, and the same string keys the folder, file and
            // version packets.
            var Id = $"{Document.DocumentId ?? Document.Id}";
            // Folders and files both point at the matter packet as parent; nesting under folders
            // is expressed by Folder.RelativePath instead.
            var Parent = PolymorphicIds.From(GetMatterId(Input.Matter.Matter_MatterLinkId), MigrationDbContextTables.MatterPacket);
            var Status = Document.IsDeleted ? PacketStatus.Deleted : PacketStatus.Active;
            var Created_At = Document.CreatedDate.WithTimeZone(TimeZone.Value);
            var Created_By = PolymorphicIds.FromUser($"{Document.User?.Id}");

            // When the matching include is disabled, the entry yields nothing, and a disabled file
            // include also skips the version and download.
            if (Document.IsFolder)
            {
                if (Include_DocumentFolder.IsEnabled())
                {
                    yield return new Frame<DocumentFolderPacket>
                    {
                        Original =
                        {
                            Id = Id,
                            Status = Status,
                            Parent = Parent,
                            Folder = { RelativePath = FolderNames.JoinFolderName(Input.FolderPath) },
                            Created = { At = Created_At, By = Created_By },
                        },
                        Source = { Content = Serialize(Document), View_Url = GetViewUrl(Document) },
                    }.Create();
                }
            }
            else if (Include_DocumentFile.IsEnabled())
            {
                // The name is split once, and the same name and extension are written to both the
                // file and the version packet.
                var (Name, Extension) = FileNames.DeduplicateExtension(Document.Name);

                yield return new Frame<DocumentFilePacket>
                {
                    Original =
                    {
                        Id = Id,
                        Status = Status,
                        Parent = Parent,
                        Folder = { RelativePath = FolderNames.JoinFolderName(Input.FolderPath) },
                        File = { Name = Name, Extension = Extension },
                        Created = { At = Created_At, By = Created_By },
                    },
                    Source = { Content = Serialize(Document), View_Url = GetViewUrl(Document) },
                }.Create();

                if (Include_DocumentFileVersion_Latest.IsEnabled())
                {
                    // The cache path is built from the id split into folder segments plus the
                    // document name, which falls back to the id when the name is blank.
                    var FullPath = Include_DocumentContent.JoinPath([.. DocumentContentPacket.FolderizeId(Id), Document.Name.Coalesce(Id)]);
                    // The comparer downloads into FullPath. Any exceptions it collects become
                    // error frames against the version table, and the version packet is still
                    // yielded with its status taken from the same result.
                    var Acquired = await new DocumentFileComparer { FullPath = FullPath }
                        .AcquireAsync(() => InputContext.ApiClient.Document.DownloadAsync(Document, true, InputContext.Token))
                        .DefaultAwait();
                    foreach (var Item in Frame.FromExceptions(Acquired, Id, MigrationDbContextTables.DocumentFileVersionPacket))
                    {
                        yield return Item;
                    }

                    yield return new Frame<DocumentFileVersionPacket>
                    {
                        Original =
                        {
                            Id = Id,
                            DocumentFile = { Id = Id },
                            File = { Name = Name, Extension = Extension },
                            Content = { FromPath = FullPath },
                            Created = { At = Created_At, By = Created_By },
                        },
                    }.Create().WithStatus(Acquired);
                }
            }
        }
    }

    /// <summary>
    /// One root context per matter, with the matter as its content, its first path element and its
    /// owning matter, and an empty folder path.
    /// </summary>
    private async IAsyncEnumerable<DocumentFileContext> ExtractRootsAsync(ImmutableArray<MatterReportItem> Matters, CancellationToken Token)
    {
        foreach (var ProjectEntry in Matters)
        {
            var Context = new DocumentFileContext
            {
                ObjectPath = [ProjectEntry],
                FolderPath = [],
                Content = ProjectEntry,
                Matter = ProjectEntry
            };

            yield return Context;
        }
    }
    private IAsyncEnumerable<DocumentFileContext> ExtractMatterItemsAsync(ApiClient ApiClient,
        DocumentFileContext Context, MatterReportItem Matter, CancellationToken Token)
        => ExtractItemsAsync(ApiClient, Context, Matter.Matter_MatterLinkId, null, Token);
    private IAsyncEnumerable<DocumentFileContext> ExtractFolderItemsAsync(ApiClient ApiClient,
        DocumentFileContext Context, MatterReportItem Matter, DocumentContentJson Folder, CancellationToken Token)
        => ExtractItemsAsync(ApiClient, Context, Matter.Matter_MatterLinkId, Folder.DocumentId, Token);
    /// <summary>
    /// Lists one level of a matter or folder. FolderId null asks for the matter's top level.
    /// </summary>
    private async IAsyncEnumerable<DocumentFileContext> ExtractItemsAsync(ApiClient ApiClient,
        DocumentFileContext Context, long? MatterId, long? FolderId, CancellationToken Token)
    {
        var Documents = new List<DocumentContentJson>();
        var Error = (Exception?)null;

        // A failed listing is caught so one bad matter or folder does not end the whole walk.
        // Documents stays empty, so no children follow.
        try
        {
            Documents = await ApiClient.Document.ListAsync(MatterId, FolderId, true, Token)
                .ToListAsync(Token)
                .DefaultAwait();
        }
        catch (Exception ex)
        {
            ex.Ignore();
            Error = ex;
        }

        // The listing's outcome is reported as one context from WithError before any children are
        // yielded.
        yield return Context.WithError(Error);

        foreach (var Document in Documents)
        {
            // Only a folder adds its own name to FolderPath. A document keeps its parent's path,
            // so its RelativePath names the folder that contains it. For example, a file in folder
            // B inside A gets [A, B]. ObjectPath grows for both kinds.
            var FolderPath = Document.IsFolder ?
                Context.FolderPath.Add(Document.Name.Coalesce()) :
                Context.FolderPath;
            var Entry = Context with
            {
                Content = Document,
                ObjectPath = Context.ObjectPath.Add(Document),
                FolderPath = FolderPath
            };

            yield return Entry;
        }
    }
}
