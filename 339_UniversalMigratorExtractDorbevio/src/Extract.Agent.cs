/*
 * Supplies a shared base for Dorbevio extractor agents: it streams legacy rows of the data type
 * from the injected legacy database and turns legacy folder ids into path records used to pick
 * which folders to scan. Each folder id is walked up its parent chain to a root-first absolute
 * path. The deepest archive and matter on that path are attached, and the path is split into the
 * part below the matter. Option-driven inclusion rules then divide the paths into included and
 * excluded arrays, which the logging helper can report when diagnostics are enabled.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Dorbevio.Agents;
using UniversalMigrator.Extract.Dorbevio.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dorbevio;

/// <summary>
/// The required init-only dependencies are readable only by subclasses, so each agent must be built
/// with all three set.
/// </summary>
abstract class Agent<TData, TOptions> :
    QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    public required LegacyDatabase
        LegacyDb
    { protected get; init; }
    
    public required Target_TimeZone_Resolved
        TargetTimeZone
    { protected get; init; }

    public required Legacy.EnsureValidLicensesAsync
        EnsureValidLicenses
    { protected get; init; }

    // ── Shared: items query ──────────────────────────────────────────
    
    protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
    {
        // Items are streamed lazily from the legacy database and honour the caller's cancellation
        // token.
        return LegacyDb.ListAsync<TData>(Token);
    }

    // ── Shared: packet status ────────────────────────────────────────
    
    protected static PacketStatus GetPacketStatus(DorbevioPath Input)
    {
        // Any archive found on the folder's path marks the whole packet as archived.
        return Input.Archive != null ?
            PacketStatus.Archived :
            PacketStatus.Active;
    }

    // ── Shared: path resolution ──────────────────────────────────────
    
    protected static void GetPaths(
        List<long> DirectFolders,
        DocumentFolderCache DocumentFolderCache,
        MatterCache_ByFolderId MattersByFolderId,
        ArchiveCache_ByFolderId ArchiveCache,
        DocumentFileAgentOptions CustomOptions,
        out DorbevioPath[]
            Paths_Valid,
        out DorbevioPath[]
            Paths_Invalid)
    {
        // A set removes duplicate folder ids, so each folder yields at most one path.
        var PacketQueue = new HashSet<long>();
        
        PacketQueue.Add(DirectFolders);
        
        // With no direct folders, the orphan root stands in, so callers always get at least one
        // path to classify.
        if (!PacketQueue.Any())
            PacketQueue.Add(DocumentFolders.OrphanRoot.Id);

        // Ids are processed in descending order, and a stable sort moves included paths first, so
        // each output array keeps descending-id order.
        var Paths = PacketQueue
            .OrderByDescending(x => x)
            .Select(x => GetDorbevioPath(x, DocumentFolderCache, MattersByFolderId, ArchiveCache))
            .ToArray()
            .Select(x => new
            {
                x = x,
                IsIncluded = IsIncluded(CustomOptions, x.AbsolutePath, x.Matter, x.RelativePath)
            })
            .OrderByDescending(v => v.IsIncluded)
            .Select(v => (v.IsIncluded, Path: v.x))
            .ToArray();

        Paths_Valid = Paths
            .Where(x => x.IsIncluded)
            .Select(x => x.Path)
            .ToArray();

        Paths_Invalid = Paths
            .Where(x => !x.IsIncluded)
            .Select(x => x.Path)
            .ToArray();
    }
    
    protected static void GetPaths_Log(
        Framework.ILogger AgentLogger,
        Include_DiagnosticContent_CachePath Include_DiagnosticContent_CachePath,
        DorbevioPath[] Paths_Valid,
        DorbevioPath[] Paths_Invalid)
    {
        // Nothing is logged unless the cache-path diagnostic is enabled, including the empty-scan
        // warning.
        if (Include_DiagnosticContent_CachePath.IsEnabled())
        {
            foreach (var (IsValid, Paths) in new[]
            {
                (IsValid: true, Paths: Paths_Valid),
                (IsValid: false, Paths: Paths_Invalid)
            })
            {
                foreach (var x in Paths)
                {
                    var Folder = GetFolderName(x.AbsolutePath);
                    var Tag = IsValid ? "Include" : "Exclude";
                        
                    AgentLogger.Information(
                        "Folder Scan | {Action} → | {Folder}",
                        Tag, Folder);
                }
            }
            
            // Signals that every candidate folder was excluded, so no documents will be scanned.
            if (Paths_Valid.IsEmpty())
            {
                AgentLogger.Warning("Folder Scan | No folders scanned");
            }
        }
    }

    protected static DorbevioPath GetDorbevioPath(
        long FolderId,
        DocumentFolderCache Folders,
        MatterCache_ByFolderId Matters,
        ArchiveCache_ByFolderId Archives)
    {
        var AbsolutePath = GetAbsolutePath(FolderId, Folders);

        Archive? Archive_Dummy = null;
        // The path runs root to leaf and later matches overwrite earlier ones, so the archive
        // nearest the folder wins.
        foreach (var AbsolutePath_Node in AbsolutePath)
        {
            if (Archives.ById
                .TryGetValue(AbsolutePath_Node.Id, out var archive))
            {
                Archive_Dummy = archive;
            }
        }
        
        var (Matter, RelativePath) = GetRelativePath(AbsolutePath, Matters);
        return new()
        {
            FolderId = FolderId,
            AbsolutePath = AbsolutePath,
            Matter = Matter,
            RelativePath = RelativePath,
            Archive = Archive_Dummy
        };
    }

    protected static ImmutableArray<DocumentFolder>
        GetAbsolutePath(
        long? FolderId,
        DocumentFolderCache Cache)
    {
        // Folders are prepended while climbing toward the root, so the result is ordered root
        // first; for 5→3→1 it is [1, 3, 5].
        var ReturnMe = new LinkedList<DocumentFolder>();
        var Visited = new HashSet<long>();
        var Id = FolderId;

        // The walk stops at the first id the cache does not hold, such as a missing parent; an
        // unknown start id gives an empty path.
        while (Cache.ById
               .TryGetValue(Id, null) is { } folder)
        {
            // A repeated folder means the parent chain loops, so the orphan root is placed on top
            // and the climb ends instead of running forever.
            if (!Visited.Add(folder.Id))
            {
                ReturnMe.AddFirst(DocumentFolders.OrphanRoot);
                break;
            }
            ReturnMe.AddFirst(folder);
            Id = folder.ParentFolderId;
        }

        return ImmutableArray.ToImmutableArray(ReturnMe);
    }

    protected static (Matter? Matter, ImmutableArray<DocumentFolder>)
        GetRelativePath(
            ImmutableArray<DocumentFolder> Input,
            MatterCache_ByFolderId MattersByFolderId)
    {
        Matter? Matter = null;
        var RelativeProgress = Input;

        // Scanning from the leaf upward selects the deepest folder that owns a matter.
        for (var I = Input.Length-1; I >= 0; I--)
        {
            var Value = Input[I];
            
            if (MattersByFolderId.ById
                .TryGetValue(Value.Id, out var matter))
            {
                Matter = matter;
                // The matter's own folder is dropped: for [A, B, C, D] with a matter on B, the
                // relative path is [C, D]; without any matter it stays the full path.
                RelativeProgress = [..Input.Skip(I + 1)];
                break;
            }
        }
        
        return (Matter, RelativeProgress);
    }

    protected static bool IsIncluded(
        DocumentFileAgentOptions Options,
        ImmutableArray<DocumentFolder> AbsolutePath,
        Matter? Matter,
        ImmutableArray<DocumentFolder> RelativePath)
    {
        var Include_DocumentContent = true;
        // Every folder on the path must have an allowed type; an empty path passes this check.
        foreach (var y in AbsolutePath)
        {
            if (!Options.Include_DocumentContent_InFolder_OfType.Contains(y.Type))
            {
                Include_DocumentContent = false;
                break;
            }
        }
        
        if (Options.Include_DocumentContent_InFolder_WithPath)
        {
            var ExpectedPath = Options.Include_DocumentContent_InFolder_WithPath_Value;
            var ExpectedLength = ExpectedPath.Length;
            // The first N folder descriptions must equal the configured path, ignoring case; a
            // path shorter than N fails because the shortened sequence cannot match.
            Include_DocumentContent &= AbsolutePath.Take(ExpectedLength)
                .Select(x => x.Description)
                .SequenceEqual(ExpectedPath, StringComparer.InvariantCultureIgnoreCase);
        }
        
        // Folders outside any matter are rejected unless the options allow an empty matter id.
        if (Include_DocumentContent
            && !Options.Include_DocumentContent_MatterId_Empty
            && Matter == null)
            Include_DocumentContent = false;

        // Folders inside a matter are rejected unless the options allow an existing matter id.
        if (Include_DocumentContent
            && !Options.Include_DocumentContent_MatterId_Exists
            && Matter != null)
            Include_DocumentContent = false;

        return Include_DocumentContent;
    }

    // ── Shared: target helpers ───────────────────────────────────────

    protected static string GetFolderName(IEnumerable<DocumentFolder> Input)
    {
        // Folder descriptions are joined in the order given, which is root first for absolute
        // paths.
        return FolderNames.JoinFolderName(Input.Select(x => x.Description));
    }
    
    protected static (string? ParentId, string TableName) GetFolderParent(Matter? Input)
    {
        // A null matter interpolates to an empty string, so the single candidate pairs an empty id
        // with the matter-packet table.
        return PolymorphicIds.FirstValidOrBlank(
        [
            ($"{Input?.Id}", MigrationDbContextTables.MatterPacket)
        ]);
    }
}
