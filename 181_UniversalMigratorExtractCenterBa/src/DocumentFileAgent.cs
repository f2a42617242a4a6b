/*
 * Walks a remote document tree, starting at the top-level listing, and turns it into document
 * folder, file and version packets. GetItemsAsync drives the walk: it merges the listing streams
 * and yields every context as it arrives. Each folder it yields queues another listing of that
 * folder. ExtractFolderAsync lists one folder, groups the entries by Id into aggregates, and works
 * out for each one its owning root and its folder path below that root, using GetParent.
 * ConvertItemAsync then maps each context to packets and downloads file content into the cache.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CenterBase.Agents;

/// <summary>
/// Contexts flow from GetItemsAsync into ConvertItemAsync; each context carries its root, its
/// folder path, and the listing aggregate or error it stands for.
/// </summary>
internal class DocumentFileAgent
    : Agent<DocumentFileContext, Include_Any>
{
    /// <summary>
    /// These switches are read only in ConvertItemAsync and decide which packet kinds are emitted;
    /// the cache path also places downloaded content.
    /// </summary>
    public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
    public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

    public DocumentFileAgent() { }

    protected override async IAsyncEnumerable<DocumentFileContext> GetItemsAsync(
        CancellationToken Token) {
        // Without a default API client the agent yields nothing.
        var apiClient = ApiClients.DefaultClient;
        if (apiClient is null)
            yield break;

        // The synthetic root has blank root id and type and empty paths; entries below it keep
        // these until GetParent resolves a real owner.
        var root = new DocumentFileContext() {
            RootId = "",
            RootType = "",
            Content = null,
            Parent = null,
            FolderPath = [],
            ObjectPath = []
        };
        // The stack starts with the root listing; folders found later push their own listings onto
        // it while the merge runs.
        var rootClients = new ConcurrentStack<IAsyncEnumerable<DocumentFileContext>>([ExtractRootAsync(apiClient, root, Token)]);

        // The outer loop repeats the merge so listings added after one pass drains are still
        // consumed.
        while (rootClients.Any()) {
            await foreach (var entry in rootClients.GetConsumingEnumerable().MergeAsync(() => AgentConcurrency.WebRequests).WhereIsNotNull().DefaultAwait()) {
                yield return entry;

                // Only folder aggregates are expanded, listed by their Id; files end the branch.
                if (entry.Content is AggregateFileSystemEntryJson { } content
                    && content.First.GetEntryType() == FileSystemEntryJsonType.Folder)
                    rootClients.Add([ExtractFolderAsync(apiClient, entry, content.Id, Token)]);
            }
        }
    }

    private IAsyncEnumerable<DocumentFileContext> ExtractRootAsync(ApiClient ApiClient,
        DocumentFileContext Context, CancellationToken Token) =>
        ExtractFolderAsync(ApiClient, Context, string.Empty, Token);

    private IAsyncEnumerable<DocumentFileContext> ExtractFolderAsync(ApiClient ApiClient,
        DocumentFileContext Context, FileSystemEntryJson Input, CancellationToken Token) =>
        ExtractFolderAsync(ApiClient, Context, Input.Id, Token);

    /// <summary>
    /// Both overloads above funnel here; the root passes an empty folder id.
    /// </summary>
    private async IAsyncEnumerable<DocumentFileContext> ExtractFolderAsync(ApiClient ApiClient,
        DocumentFileContext Context, string Folder, CancellationToken Token) {
        var items = new List<FileSystemEntryJson>();
        Exception? error = null;

        try {
            var response = await ApiClient.FileSystem.ListItemsAsync(Folder, Token)
                .DefaultAwait();

            // Entries are ordered by Id; a null response or null Data yields an empty list.
            items = (response?.Data)
                .EmptyIfNull()
                .OrderBy(x => x.Id)
                .ToList();

            items.AddRange(response?.Data ?? []);
        }
        catch (Exception e) {
            // A listing failure does not stop the walk; it is captured and handed on in the
            // context yielded below.
            e.Ignore();
            error = e;
        }

        // This context for the folder itself is yielded before its children, so a failed listing
        // still surfaces as an item.
        yield return Context.WithError(error);

        // Entries must have a Parent starting with the listed folder id; for the root, whose id is
        // empty, every entry passes. Rows repeating the same Id and ObjectId collapse to one.
        items =
            items.Where(x => x.Parent.AsText().StartsWith(Folder))
                .DistinctBy(x => (x.Id, x.ObjectId))
                .ToList();

        // Entries sharing an Id become one aggregate, newest DateModified first. Example: rows of
        // id A modified at 3 with object m1 and at 1 with a blank object give First = the 3 row,
        // Last = the 1 row, ObjectIds = [m1]. With no non-blank object id, ObjectIds is a single
        // empty string.
        var aggregates =
            (from f in items
             group f by f.Id
             into x
             let all = x.OrderByDescending(y => y.DateModified).ToImmutableArray()
             let first = all.First()
             let last = all.Last()
             let validObjectIds = all
                 .Select(y => y.ObjectId)
                 .Distinct()
                 .WhereIsNotBlank()
                 .ToImmutableArray()
             let objectIds = validObjectIds.IsEmpty ? [string.Empty] : validObjectIds
             select new AggregateFileSystemEntryJson {
                 Id = x.Key,
                 First = first,
                 Last = last,
                 All = all,
                 ObjectIds = objectIds
             }).ToImmutableArray();

        foreach (var df in aggregates) {
            // The display name is the trimmed Value, with Id used when the value is blank.
            var rootId2 = new[] { df.First.Value?.Trim(), df.Id }
                .WhereIsNotBlank()
                .Coalesce();

            var rootId = Context.RootId;
            var rootType = Context.RootType;
            var folderPath = Context.FolderPath;

            // An entry that resolves to a matter, contact or invoice becomes a new root, and its
            // folder path restarts empty. Otherwise a folder appends its name to the inherited
            // path, while a file keeps its parent's path.
            if (GetParent(df) is var (objectId, apiPath2)
                && objectId.IsNotBlank()) {
                rootId = objectId;
                rootType = apiPath2;
                folderPath = [];
            }
            else if (df.First.GetEntryType() == FileSystemEntryJsonType.Folder)
            {
                folderPath = [..folderPath, rootId2];
            }

            // Parent holds the previous aggregate, and ObjectPath grows by this aggregate, so each
            // context records its chain from the top.
            var value =
                Context with {
                    RootId = rootId,
                    RootType = rootType,
                    Content = df,
                    Parent = Context.Content,
                    ObjectPath = Context.ObjectPath.Add(df),
                    FolderPath = folderPath
                };

            yield return value;
        }
    }

    /// <summary>
    /// A folder becomes a document folder of its root's matter, contact or invoice (an entry that
    /// is itself that root makes none); a file becomes a document file in its folder, with one
    /// version, its newest entry, downloaded into the cache path: e-mails through the
    /// communications, other files through the attachments. A failed listing is kept as an error.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileContext Input, AgentContext InputContext)
    {
        if (Input.Content is Exception Error)
        {
            yield return Error;
        }
        else if (Input.Content is AggregateFileSystemEntryJson Entry)
        {
            var Type = Entry.First.GetEntryType();
            // The owning record comes from the root id and type resolved during the walk.
            var Parent = PolymorphicIds.From(Input.RootId, Input.RootType);
            var RelativePath = FolderNames.JoinFolderName(Input.FolderPath);

            if (Type == FileSystemEntryJsonType.Folder)
            {
                // Folders that became roots have an empty path, so they emit no folder packet.
                if (Include_DocumentFolder.IsEnabled() && Input.FolderPath.Length > 0)
                {
                    // Created uses the oldest entry (Last) and Updated the newest (First).
                    yield return new Frame<DocumentFolderPacket>
                    {
                        Original =
                        {
                            Id = Entry.Id,
                            Parent = Parent,
                            Folder = { RelativePath = RelativePath },
                            Created = { At = Entry.Last.DateCreated },
                            Updated = { At = Entry.First.DateModified },
                        },
                        Source = { Content = Serialize(Entry) },
                    }.Create();
                }
            }
            else if (Include_DocumentFile.IsEnabled())
            {
                // The same name rule as the walk: trimmed Value, else Id; it is then split into
                // name and extension.
                var FileName = new[] { Entry.First.Value?.Trim(), Entry.Id }.WhereIsNotBlank().Coalesce();
                var (Name, Extension) = FileNames.DeduplicateExtension(FileName);

                yield return new Frame<DocumentFilePacket>
                {
                    Original =
                    {
                        Id = Entry.Id,
                        Parent = Parent,
                        Folder = { RelativePath = RelativePath },
                        File = { Name = Name, Extension = Extension },
                        Created = { At = Entry.Last.DateCreated },
                        Updated = { At = Entry.First.DateModified },
                    },
                    Source = { Content = Serialize(Entry) },
                }.Create();

                if (Include_DocumentFileVersion.IsEnabled())
                {
                    // The version describes only the newest entry; its Version becomes the
                    // reference code.
                    var Version = new Frame<DocumentFileVersionPacket>
                    {
                        Original =
                        {
                            Id = Entry.Id,
                            ReferenceCode = $"{Entry.First.Version}",
                            DocumentFile = { Id = Entry.Id },
                            File = { Name = Name, Extension = Extension },
                            Created = { At = Entry.First.DateCreated },
                            Updated = { At = Entry.First.DateModified },
                        },
                        Source = { Content = Serialize(Entry.First) },
                    };
                    // Content is cached under a folder path derived from the Id, followed by the
                    // file name, with the newest entry's size.
                    var Content = new DocumentFileComparer
                    {
                        FullPath = Include_DocumentContent_CachePath.JoinPath([.. DocumentContentPacket.FolderizeId(Entry.Id), FileName]),
                        Size = Entry.First.Size,
                    };
                    Func<Task<TemporaryFile?>> Download = Type == FileSystemEntryJsonType.Email
                        ? () => InputContext.ApiClient.Communications.DownloadAsync(Entry.Id, InputContext.Token)
                        : () => InputContext.ApiClient.Attachments.DownloadAsync(Entry.Id, InputContext.Token);

                    // Every item the version conversion produces is passed on unchanged.
                    await foreach (var Item in ConvertVersionAsync(Version, Content, Download).DefaultAwait())
                    {
                        yield return Item;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Groups every listing row with one Id; First and Last are the newest and oldest by
    /// DateModified.
    /// </summary>
    internal record AggregateFileSystemEntryJson
        : JsonRecord<string>
    {
        public required FileSystemEntryJson First { get; init; }
        public required FileSystemEntryJson Last { get; init; }
        public required ImmutableArray<FileSystemEntryJson> All { get; init; }
        public required ImmutableArray<string> ObjectIds { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.AddCount(All, "Files");
    }

    /// <summary>
    /// Resolves which record owns an entry from its Parent prefix, compared in upper case.
    /// Potential clients map to the matter table. Entries with a blank ObjectId or an unknown
    /// prefix return empty strings.
    /// </summary>
    protected (string? Id, string? ApiPath) GetParent(object? Input) {
        var documentId = string.Empty;
        var apiPath = string.Empty;

        if (Input is FileSystemEntryJson { } x) {
            if (x.ObjectId is { }
                && x.ObjectId.IsNotBlank())
                (documentId, apiPath) =
                    x.Parent?.ToUpperInvariant() switch {
                        "OPS/MATTER" => (GetMatterId(x.ObjectId), MigrationDbContextTables.MatterPacket),
                        "OPS/CLIENT" => (GetContactId(x.ObjectId), MigrationDbContextTables.ContactPacket),
                        "OPS/POTENTIAL-CLIENT" => (GetPotentialNewClientId(x.ObjectId), MigrationDbContextTables.MatterPacket),
                        "OPS/AR-INVOICE" => (GetInvoiceId(x.ObjectId), MigrationDbContextTables.ArInvoicePacket),
                        _ => (string.Empty, string.Empty)
                    };
        }
        else if (Input is AggregateFileSystemEntryJson x2) {
            // Rows are tried newest first until one gives both an id and a type; otherwise the
            // last row's result is returned.
            foreach (var x3 in x2.All) {
                (documentId, apiPath) = GetParent(x3);
                if (documentId.IsNotBlank()
                    && apiPath.IsNotBlank())
                    break;
            }
        }

        return (documentId, apiPath);
    }
}
