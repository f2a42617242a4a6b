/*
 * Extracts folders, files and file revisions from a DropBox account as migration frames.
 * GetItemsAsync takes the default API client and, when the current user is an admin, narrows it to
 * that user and their root folder. It then streams every entry of one recursive folder listing,
 * each as a copy of a shared root context. ConvertItemAsync turns each entry into frames: a
 * listing error passes straight through, a folder becomes a folder packet, and a file becomes a
 * file packet followed by one packet per kept revision, optionally downloading each revision's
 * content to a cache path first. The Include_ properties switch each kind of output on or off.
 */
using System.Collections.Concurrent;
using System.IO;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.DropBox;
using UniversalMigrator.Connectivity.DropBox;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.DropBox.Agents;

internal class DocumentFileAgent : Agent<DocumentFileAgentContext, Include_Any>
{
    #region Properties

    /// <summary>
    /// Each Include_ property is required and init-only, so it must be given when the agent is
    /// built, and only this class and subclasses can read it. This one gates folder packets.
    /// </summary>
    public required Include_DocumentFolder Include_DocumentFolder
    {
        protected get;
        init;
    }

    /// <summary>
    /// Gates file packets only; revision packets for the same file are gated separately below.
    /// </summary>
    public required Include_DocumentFile Include_DocumentFile
    {
        protected get;
        init;
    }

    /// <summary>
    /// Gates revision packets and also filters which revisions are kept, after each one already has
    /// its display index.
    /// </summary>
    public required Include_DocumentFileVersion Include_DocumentFileVersion
    {
        protected get;
        init;
    }

    /// <summary>
    /// When enabled, each kept revision is downloaded, and this path is the base of its cache
    /// location.
    /// </summary>
    public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath
    {
        protected get;
        init;
    }

    #endregion

    #region Methods

    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileAgentContext Group, QueryExtractorInputContext InputContext)
    {
        // This check runs before the switch, so even an error or folder entry throws when the
        // context carries no client.
        var apiClient = Group.ApiClient ?? throw new InvalidOperationException($"{nameof(Group.ApiClient)} must have a value");

        // A null Content, or an entry with any other tag, matches no case and yields nothing.
        switch (Group.Content)
        {
            // A listing that failed reaches the output as its error.
            case Exception error:
                yield return error;
                break;

            // For "/Projects/Specs" the parts are Projects and Specs, so the folder's relative
            // path includes its own name.
            case FileSystemEntryJson { Tag: FileSystemEntryJsonTag.Folder } folder:
                if (Include_DocumentFolder.IsEnabled())
                    yield return new Frame<DocumentFolderPacket>
                    {
                        Original =
                        {
                            Id = folder.Id,
                            Folder = { RelativePath = FolderNames.JoinFolderName(folder.Path_Display.SplitPath(StringSplitOptions.RemoveEmptyEntries)) },
                        },
                        Source = { Content = Serialize(folder) },
                    }.Create();
                break;

            // Document
            case FileSystemEntryJson { Tag: FileSystemEntryJsonTag.File } file:
                // For "/Projects/report.pdf" the parts are Projects and report.pdf; dropping the
                // last gives folder Projects, and the name splits into report and pdf without the
                // dot.
                var pathParts = file.Path_Display.SplitPath(StringSplitOptions.RemoveEmptyEntries);
                if (Include_DocumentFile.IsEnabled())
                    yield return new Frame<DocumentFilePacket>
                    {
                        Original =
                        {
                            Id = file.Id,
                            Folder = { RelativePath = FolderNames.JoinFolderName(pathParts.SkipLast(1)) },
                            File =
                            {
                                Name = Path.GetFileNameWithoutExtension(file.Name),
                                Extension = Path.GetExtension(file.Name).TrimStart('.'),
                            },
                            Created = { At = file.Client_Modified },
                            Updated = { At = file.Server_Modified },
                        },
                        Source = { Content = Serialize(file) },
                    }.Create();

                if (Include_DocumentFileVersion.IsEnabled())
                {
                    // The revisions are put oldest first, so the last one is the current version and
                    // each keeps its place as its display order.
                    var revisions = (await apiClient.Versions.ListAsync(file.Path_Lower, InputContext.Token).DefaultAwait())
                        .EmptyIfNull()
                        .OrderBy(x => x.Server_Modified)
                        .Select((x, i) => (Version: x, Index: (long)i));

                    // With three revisions the indexes are 0, 1 and 2, the newest getting 2; if
                    // the filter drops the middle one, the others keep 0 and 2.
                    foreach (var (version, index) in Include_DocumentFileVersion.Filter(revisions))
                    {
                        // The id combines the file id with the revision's Rev, so each version id
                        // is tied to its file.
                        var versionId = Frame.AggregateId([file.Id, version.Rev]);
                        // The later of the revision's client and server times wins; a null client
                        // time makes the comparison false, so the server time is taken, and if
                        // that is null too the file's own times are used.
                        var uploadTime = ((version.Client_Modified > version.Server_Modified) ? version.Client_Modified : version.Server_Modified) ?? file.Client_Modified ?? file.Server_Modified;
                        // Stays empty when caching is off or the download fails, so the packet
                        // then carries no content path.
                        var contentPath = string.Empty;

                        if (Include_DocumentContent_CachePath.IsEnabled())
                        {
                            // The cache location is the folder segments built from the version id,
                            // then the revision's name, or the file's name when the revision has
                            // none.
                            var cachePath = Include_DocumentContent_CachePath.JoinPath([.. DocumentContentPacket.FolderizeId(versionId), version.Name ?? file.Name]);
                            // The download fetches the exact revision by Rev instead of the latest
                            // one; a failed download keeps the version, without content.
                            var error = await new DocumentFileComparer { FullPath = cachePath, Size = version.Size, Updated_At = uploadTime }
                                .AcquireAsync(() => apiClient.Blobs.DownloadAsync(version.Path_Lower ?? file.Path_Lower, version.Rev, InputContext.Token))
                                .DefaultAwait();
                            // Any download error becomes frames for the version table, emitted
                            // before the version packet itself, which is still produced.
                            foreach (var x in Frame.FromExceptions(error, versionId, MigrationDbContextTables.DocumentFileVersionPacket, null))
                                yield return x;
                            if (error is null)
                                contentPath = cachePath;
                        }

                        yield return new Frame<DocumentFileVersionPacket>
                        {
                            Original =
                            {
                                Id = versionId,
                                ReferenceCode = version.Rev,
                                DisplayOrder = index,
                                DocumentFile = { Id = file.Id },
                                Content = { FromPath = contentPath },
                                Created = { At = uploadTime },
                                Updated = { At = version.Server_Modified },
                                Meta = { ContentSize = version.Size },
                            },
                            Source = { Content = Serialize(version) },
                        }.Create();
                    }
                }
                break;
        }
    }

    protected override async IAsyncEnumerable<DocumentFileAgentContext> GetItemsAsync(CancellationToken Token)
    {
        // Setup
        var apiClient = this.ApiClients.DefaultClient;
        // Without a default client the agent produces no items at all.
        if (apiClient is null)
            yield break;

        // Only a CurrentAdminJson result narrows the client; if WithUser returns null the original
        // client is kept.
        var user = await apiClient.Users.GetCurrentUserAsync(Token) as CurrentAdminJson;
        if (user is not null)
            apiClient = apiClient.WithUser(user)?.WithRoot(user?.Root_Folder_Id) ?? apiClient;

        // Every item later produced is a copy of this context with only Content replaced, so all
        // share the same client.
        var root = new DocumentFileAgentContext(apiClient)
        {
            ApiClient = apiClient,
            Content = null
        };

        // Query
        ConcurrentStack<IAsyncEnumerable<DocumentFileAgentContext>> pathsStack = [ExtractRecursiveAsync(root, Token)];

        while (pathsStack.Any())
        {
            // The queued enumerables are merged with a concurrency limit taken from
            // AgentConcurrency.WebRequests, and null items are dropped; the outer loop stops only
            // once the stack is empty.
            await foreach (var result in pathsStack.GetConsumingEnumerable().MergeAsync(() => AgentConcurrency.WebRequests).WhereIsNotNull())
                yield return result;
        }

        // Teardown
        pathsStack = null;
    }

    private async IAsyncEnumerable<DocumentFileAgentContext> ExtractRecursiveAsync(DocumentFileAgentContext Context, CancellationToken Token)
    {
        // A single recursive request covers the whole tree, deleted entries excluded, and each
        // entry is yielded as it arrives.
        var request = new ListFolderRequest()
        {
            Recursive = true,
            Include_Deleted = false
        };

        await foreach (var result in Context.ApiClient!.Folders.GetQueryAsync(request))
            yield return Context with { Content = result };
    }

    private IAsyncEnumerable<DocumentFileAgentContext> ExtractRootFolderAsync(DocumentFileAgentContext Context, CancellationToken Token)
    {
        // Lists only the top level of the client's root, since no Path is set.
        var request = new ListFolderRequest()
        {
            Recursive = false,
            Include_Deleted = false
        };

        return ExtractFolderAsync(Context, request, Token);
    }

    private IAsyncEnumerable<DocumentFileAgentContext> ExtractFolderAsync(DocumentFileAgentContext Context, FileSystemEntryJson Folder, CancellationToken Token)
    {
        // Lists one level below the given folder, using its lower-case path.
        var request = new ListFolderRequest()
        {
            Recursive = false,
            Include_Deleted = false,
            Path = Folder.Path_Lower.Coalesce()
        };

        return ExtractFolderAsync(Context, request, Token);
    }

    private async IAsyncEnumerable<DocumentFileAgentContext> ExtractFolderAsync(DocumentFileAgentContext Context, ListFolderRequest Request, CancellationToken Token)
    {
        // The whole level is buffered before anything is yielded; if the query throws, the list
        // stays empty.
        List<FileSystemEntryJson> results = [];
        Exception? exception = null;

        try
        {
            results = await Context.ApiClient!.Folders.GetQueryAsync(Request).ToListAsync(Token);
        }
        catch (Exception ex)
        {
            ex.Ignore();
            exception = ex;
        }

        // The error item comes before any entries; after a failure it is the only item yielded.
        yield return Context.WithError(exception);

        foreach (var result in results)
            yield return Context with { Content = result };
    }
    #endregion
}
