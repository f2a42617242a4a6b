/*
 * Turns the legacy document tree of each used matter into migration frames for folders, document
 * files and file versions. Matter ids from the used-matter cache are read in turn, and every
 * document content row of a matter is loaded together with a dictionary of all that matter's rows
 * keyed by DocNumber. Each row is then sent to Generate, which picks the folder or file branch
 * from the folder-flag cache. Both branches rebuild the row's folder path by walking parent links
 * through that dictionary. The per-matter dictionary is the shared state that lets path building
 * work without further queries.
 */
using System.Collections.Immutable;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Threading;
using Framework;
using System;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.EDocs.Legacy;
using AA = UniversalMigrator.Agents;
using AB = UniversalMigrator.Engine;
using AE = UniversalMigrator.Extract.EDocs.Legacy;
using AF = UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.EDocs.Agents;

using Db = Legacy;

class DocumentFileAgent_Old : AA.QueryExtractorAgent<AA.Include_Any, AA.NoAgentArgs>
{
    /// <summary>
    /// Wraps a raw matter id so it can flow through the dataflow pipeline as its own typed stage
    /// input.
    /// </summary>
    private record MatterId : IdRecord<long>;
    /// <summary>
    /// Carries one content row plus the dictionary of every row in the same matter, so later stages
    /// can resolve parent folders and their names.
    /// </summary>
    private record MatterItem(MatterId Matter, ImmutableDictionary<long, AE.DocumentContent> MatterItems, AE.DocumentContent Item) : DisplayRecord;

    #region Argument Handling

    /// <summary>
    /// The three include switches decide which packet kinds are emitted; folders and files use a
    /// default of false when unset.
    /// </summary>
    public required AA.Include_DocumentFolder Include_DocumentFolder { protected get; init; }
    public required AA.Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required AA.Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }

    /// <summary>
    /// Supplies the matter ids that drive the whole extraction.
    /// </summary>
    public required UsedMatterIdCache UsedMatters { protected get; init; }

    /// <summary>
    /// Decides both the folder or file branch and where the upward folder walk stops.
    /// </summary>
    public required DocumentContentIsFolderCache_ByDocNumber_AsSet FolderFlags { protected get; init; }
    public required ParentFolderCache ParentFolders { protected get; init; }

    public required FileTypeCache FileTypes { protected get; init; }

    public required LegacyDatabase LegacyDb { protected get; init; }
    public required AB.Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

    #endregion

    #region Pipeline

    /// <summary>
    /// Loads the matter's rows once and builds one shared dictionary, so each yielded item reuses
    /// it rather than querying per row.
    /// </summary>
    private async IAsyncEnumerable<MatterItem> MatterIdToMatterItems(MatterId Input)
    {
        var Items = await LegacyDb.ListDocumentContentAsync(Input.Id).ToListAsync().DefaultAwait();
        // ToImmutableDictionary throws if two rows share a DocNumber, so DocNumber must be unique
        // within a matter.
        var cache = Items.ToImmutableDictionary(x => x.DocNumber);

        foreach (var item in Items)
            yield return new MatterItem(Input, cache, item);
    }

    /// <summary>
    /// Yields a single action; the pipeline is only built and run when the caller invokes that
    /// action.
    /// </summary>
    protected override async IAsyncEnumerable<Func<Task>> GetActionsAsync(ILogger Logger, AA.Counter<Type> TotalsByType, [EnumeratorCancellation] CancellationToken Token)
    {
        // Inner

        async Task ProcessDataAsync()
        {
            // Stages run in order: matter ids, then the rows of each matter, then the frames of
            // each row, all under the same cancellation token.
            var Pipeline =
                AA.DataflowPipelineOptions.Default.WithCancellationToken(Token).WithLinkOptions()
                    .From<MatterId>(ExtractItemsAsync)
                    .Expand(MatterIdToMatterItems)
                    .Expand(MatterItemToFrames);

            await base.SaveActions(Pipeline, Logger, TotalsByType).InvokeAsync().DefaultAwait();
        }

        // Outer

        yield return ProcessDataAsync;
    }

    #endregion

    private IAsyncEnumerable<MatterId> ExtractItemsAsync(CancellationToken Token) => UsedMatters.UsedMatterIds.Select(x => new MatterId { Id = x }).ToAsyncEnumerable();

    private IAsyncEnumerable<object> MatterItemToFrames(MatterItem Item) => Generate(Item.Matter.Id, Item.Item, Item.MatterItems);

    protected IAsyncEnumerable<AF.Frame> Generate(long MatterId, Db.DocumentContent Entry, ImmutableDictionary<long, Db.DocumentContent> DocumentsByNumber)
    {
        var Frames = AsyncEnumerable.Empty<AF.Frame>();

        // A folder row never reaches the file branch, even when folders are disabled; it then
        // yields no frames.
        if (FolderFlags.IsFolder(Entry.DocNumber))
        {
            if (Include_DocumentFolder.IsEnabled(Default: false))
                Frames = GenerateFolder(MatterId, Entry, DocumentsByNumber);
        }

        else if (Include_DocumentFile.IsEnabled(Default: false) || Include_DocumentFileVersion.IsEnabled())
            Frames = GenerateFile(MatterId, Entry, DocumentsByNumber);

        return Frames;
    }

    /// <summary>
    /// Emits at most one document frame followed by one frame per selected version, all linked to
    /// the same DocumentFileId.
    /// </summary>
    protected async IAsyncEnumerable<AF.Frame> GenerateFile(long MatterId, Db.DocumentContent Entry, ImmutableDictionary<long, Db.DocumentContent> DocumentsByNumber)
    {
        var Path = GenerateFolderPath(Entry, DocumentsByNumber);
        var FolderPathName = Path.JoinFolderName();

        #region File

        // Get All Versions

        var VersionsById = await LegacyDb
            .ListDocumentFileVersionAsync(Entry.DocNumber)
            .ToDictionaryAsync(x => x.Id)
            .DefaultAwait();

        // Get All Version.Path Parts

        var VersionPaths = await LegacyDb
            .ListDocumentFileVersionPathAsync(Entry.DocNumber)
            .ToDictionaryAsync(x => x.VersionId)
            .DefaultAwait();

        // -------------------------------------------------
        
        var DocumentFileVersions =
            from x in VersionsById
            where x.Value.IsSystemGenerated() is false
            let y = (Version: x.Value, Path: VersionPaths.TryGetValue(x.Key))
            where y.Path is not null
            orderby y.Version.Version, y.Version.SubVersion
            select (y.Version, y.Path);

        // Indexes are assigned after filtering and sorting, so DisplayOrder is 0, 1, 2… over only
        // the kept versions.
        var Version = DocumentFileVersions.WithIndexes().Select(x => (x.Index, x.Item.Item1, x.Item.Item2)).ToList();

        // -------------------------------------------------

        var DocumentFileId = AF.Frame.AggregateId([$"{Entry.Id}", $"{Entry.DocNumber}"]);
        
        // The document frame needs at least one usable version; a file whose versions are all
        // system generated or lack a path yields no document frame.
        if (Version.Any() && Include_DocumentFile.IsEnabled(Default: false))
        {
            var Document = new AF.Frame<AF.DocumentFilePacket>
            {
                Original =
                {
                    Id = DocumentFileId,
                    ReferenceCode = $"{Entry.DocNumber}",
                
                    Folder = { RelativePath = FolderPathName },
                
                    File =
                    {
                        Name = Entry.Name,
                        Extension =
                            (FileTypes.ById.TryGetValue(Entry.FileTypeId)?.AllExtensions).Coalesce()
                    },
                
                    Parent = AF.PolymorphicIds.From($"{MatterId}", AF.MigrationDbContextTables.MatterPacket),
                    DocumentCategory = { Id = $"{Entry.DocumentCategoryId}" },

                    Created =
                    {
                        At = Entry.Created_At_Local.WithTimeZone(TargetTimeZone.Value),
                        By = AF.PolymorphicIds.FromUser($"{Entry.AuthorId}")
                    },
                
                    Updated =
                    {
                        At = Entry.Updated_At_Local.WithTimeZone(TargetTimeZone.Value),
                        By = AF.PolymorphicIds.FromUser($"{Entry.EditorId}")
                    }
                }
            }.Create();

            yield return Document;
        }

        #endregion

        #region Versions

        // Version frames still depend on their own include switch, not on whether the document
        // frame was emitted, and reference DocumentFileId either way.
        foreach (var (DisplayOrder, Item, VersionPath) in Include_DocumentFileVersion.Filter(Version))
        {
            // Adding the version's Id to the file's two key parts gives each version a distinct
            // aggregate id under its file.
            var VersionId = AF.Frame.AggregateId([$"{Entry.Id}", $"{Entry.DocNumber}", $"{Item.Id}"]);
            // The on-disk path is the plain concatenation of the row's two path parts and the
            // version's file name, with no separator added.
            var FileNameOnDisk = Entry.PathPart1 + Entry.PathPart2 + VersionPath.FileName;

            var x = new AF.Frame<AF.DocumentFileVersionPacket>
            {
                Original =
                {
                    Id = VersionId,
                    DisplayOrder = DisplayOrder,
                    ReferenceCode = Item.ReferenceCode,

                    Content = { FromPath = FileNameOnDisk },
                
                    DocumentFile = { Id = DocumentFileId },
                    Created = {
                        By = AF.PolymorphicIds.FromUser($"{Item.TypistId}"),
                        OnBehalfOf = AF.PolymorphicIds.FromUser($"{Item.AuthorId}")
                    },

                    Updated =
                    {
                        At = Item.Updated_At_Local.WithTimeZone(TargetTimeZone.Value),
                    }
                }
            }.Create();
            
            yield return x;
        }

        #endregion
    }

    /// <summary>
    /// Emits exactly one folder frame, whose Id is the row Id alone rather than an aggregate id.
    /// </summary>
    protected async IAsyncEnumerable<AF.Frame> GenerateFolder(long MatterId, Db.DocumentContent Entry, ImmutableDictionary<long, Db.DocumentContent> DocumentsByNumber)
    {
        var Path = GenerateFolderPath(Entry, DocumentsByNumber).JoinFolderName();
        
        var x = new AF.Frame<AF.DocumentFolderPacket>
        {
            Original =
            {
                Id = $"{Entry.Id}",
                ReferenceCode = $"{Entry.DocNumber}",
                
                Folder = { RelativePath = Path },

                Parent = AF.PolymorphicIds.From($"{MatterId}", AF.MigrationDbContextTables.MatterPacket),
                DocumentCategory = { Id = $"{Entry.DocumentCategoryId}" },

                Created =
                {
                    At = Entry.Created_At_Local.WithTimeZone(TargetTimeZone.Value),
                    By = AF.PolymorphicIds.FromUser($"{Entry.TypistId}"),
                    OnBehalfOf = AF.PolymorphicIds.FromUser($"{Entry.AuthorId}")
                },
                
                Updated =
                {
                    At = Entry.Updated_At_Local.WithTimeZone(TargetTimeZone.Value),
                    By = AF.PolymorphicIds.FromUser($"{Entry.EditorId}")
                }
            }
        }.Create();
        
        yield return x;
    }

    /// <summary>
    /// Returns folder names ordered from the topmost ancestor down to the row itself, including the
    /// row only when it is a folder.
    /// </summary>
    private ImmutableList<string> GenerateFolderPath(Db.DocumentContent Entry, ImmutableDictionary<long, Db.DocumentContent> DocumentsByNumber)
    {
        // Cache records every DocNumber already placed on the path, so a parent loop is detected
        // instead of walking forever.
        var Cache = new HashSet<long>();
        var Path = new LinkedList<long>();
        var IsCycle = false;

        if (FolderFlags.IsFolder(Entry.DocNumber))
        {
            Cache.Add(Entry.DocNumber);
            Path.AddFirst(Entry.DocNumber);
        }
        
        // The walk ends at a parent that has no row in this matter, at a parent that is not a
        // folder, or on a repeated number.
        var DocNumber = ParentFolders.ParentDocNumber(Entry.DocNumber);
        var Doc = DocumentsByNumber.TryGetValue(DocNumber);

        while (Doc is not null)
        {
            var x = Doc;

            if (FolderFlags.IsFolder(x.DocNumber) is false)
                break;
            
            if (Cache.Add(Doc.DocNumber) is false)
            {
                IsCycle = true;
                break;
            }

            // AddFirst prepends, so each ancestor found moves to the front and the root ends up
            // first.
            Path.AddFirst(Doc.DocNumber);

            DocNumber = ParentFolders.ParentDocNumber(Doc.DocNumber);
            Doc = DocumentsByNumber.TryGetValue(DocNumber);
        }
        
        // On a cycle the path is rotated until its smallest DocNumber leads, so every folder in
        // the same loop gets the same ordering, e.g. a walk giving 9, 3, 7 becomes 3, 7, 9.
        if (IsCycle && Path.Count > 0)
        {
            var Min = Path.Min();

            while (Path.First() != Min)
            {
                // Moves the front number to the back; repeating this rotates the list without
                // changing its members.
                var First = Path.GetConsumingEnumerableFirst().First();
                Path.AddLast(First);
            }
        }

        var Folders = new List<string>();
        
        foreach (var x in Path)
        {
            // One name segment is added per number, even when the number has no row in the
            // dictionary.
            var Name = DocumentsByNumber.TryGetValue(x)?.Name;
            Folders.Add(Name.Coalesce());
        }

        return Folders.ToImmutableList();
    }
}
