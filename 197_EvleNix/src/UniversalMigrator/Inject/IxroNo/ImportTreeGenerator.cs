/*
 * Builds an ImportTree by walking the source directory one level at a time. Each call lists the
 * immediate files and subfolders and drops those the filters reject. It then makes folder jobs and
 * recurses into every included subfolder. Each recursion gets a copied options record with the
 * source path, destination segments, author and category adjusted for that child. Depth starts at
 * 0 for the root, and a subfolder whose depth equals Author_PathPosition or Category_PathPosition
 * supplies that value rather than a destination folder. When the token check fails, the node is
 * returned with empty job and child lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Threading;
using Framework;
using UniversalMigrator.Common.IxroNo;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.IxroNo;

public class ImportTreeGenerator
{
    protected ImportTreeOptions Options { get; }
    protected ILogger Logger { get; }
    public ImportTreeGenerator(ImportTreeOptions Options, ILogger? Logger = default)
    {
        this.Options = Options;
        this.Logger = Logger!;
    }


    /// <summary>
    /// No attributes are skipped, so hidden and system entries reach Is_Included and are decided by
    /// the filters. Recursion is off because GenerateTree descends itself, and a BufferSize of 0
    /// selects the default buffer size.
    /// </summary>
    private static EnumerationOptions DefaultOptions() => new()
    {
        AttributesToSkip = FileAttributes.None,
        IgnoreInaccessible = true,
        RecurseSubdirectories = false,
        ReturnSpecialDirectories = false,
        MatchType = MatchType.Simple,
        MatchCasing = MatchCasing.CaseInsensitive,
        BufferSize = 0,
    };


    public static ImportTree GenerateTree(ImportTreeOptions Options, CancellationToken Token = default) => new ImportTreeGenerator(Options, default).GenerateTree(Token);
    public static ImportTree GenerateTree(ImportTreeOptions Options, ILogger Logger, CancellationToken Token = default) => new ImportTreeGenerator(Options, Logger).GenerateTree(Token);

    /// <summary>
    /// The root is depth 0, so its immediate subfolders are depth 1 when compared with the path
    /// positions.
    /// </summary>
    public ImportTree GenerateTree(CancellationToken Token = default) => GenerateTree(Options, 0L, Token);

    private ImportTree GenerateTree(ImportTreeOptions Options, Int64 CurrentDepth, CancellationToken Token)
    {
        var FileJobs = ImmutableList<Frame<DocumentFilePacket>>.Empty;
        var FolderJobs = ImmutableList<Frame<DocumentFolderPacket>>.Empty;
        var Children = ImmutableList<ImportTree>.Empty;

        if (Token.ShouldContinue())
        {
            if (Options.Files_Filter.Include)
            {
                var OutputDirectory = Options.Destination_Folder.JoinPathWindows(1);
                var SourceFilePaths = Directory.GetFiles(Options.Source_Path, "*", DefaultOptions())
                                               .ToList()
                                               .Where(x => Is_Included(x, Options.Files_Filter))
                                               .ToList();
                FileJobs = CreateFileJobs(Options, OutputDirectory, SourceFilePaths);
            }

            if (Options.Folders_Filter.Include)
            {
                var SourceFolderPaths = Directory.GetDirectories(Options.Source_Path, "*", DefaultOptions())
                                 .ToList()
                                 .Where(x => Is_Included(x, Options.Folders_Filter))
                                 .ToList();
                // Folders consumed as author or category get no destination folder of their own.
                var FoldersConsumed = CurrentDepth + 1 == Options.Author_PathPosition || CurrentDepth + 1 == Options.Category_PathPosition;
                FolderJobs = FoldersConsumed ? ImmutableList<Frame<DocumentFolderPacket>>.Empty : CreateFolderJobs(Options, SourceFolderPaths);
                // Children are built even when this level's folders are consumed, so the walk
                // continues beneath author and category folders. For example, with
                // Author_PathPosition = 1, the root (depth 0) makes no folder jobs for its
                // subfolders, and each of them becomes a child whose name is the author.
                Children = CreateChildFolders(Options, SourceFolderPaths, CurrentDepth, Token);
            }
        }

        return new()
        {
            FullPath = Options.Source_Path,
            RelativePath = Options.Destination_Folder,
            FolderJobs = FolderJobs,
            FileJobs = FileJobs,
            Children = Children,
        };
    }



    private ImmutableList<ImportTree> CreateChildFolders(ImportTreeOptions Options, IEnumerable<String> FilePaths, Int64 CurrentDepth, CancellationToken Token) => FilePaths.Select(x => (x, Import: CreateChildFolder(Options, x, CurrentDepth, Token))).Select(v => v.Import).ToImmutableList();
    /// <summary>
    /// Derives the child's options and recurses at CurrentDepth + 1, so the depth passed to
    /// normalizers and compared with path positions is the child's own.
    /// </summary>
    private ImportTree CreateChildFolder(ImportTreeOptions Options, string FilePath, Int64 CurrentDepth, CancellationToken Token)
    {
        var ChildDepth = CurrentDepth + 1;
        var OriginalFileName = FilePath.Parse().AsPath().FileName!;
        // Folders_Normalize receives the child depth with the raw name. A null delegate or a null
        // result keeps the original name.
        var NormalizedFileName = Options.Folders_Normalize?.Invoke((ChildDepth, OriginalFileName)) ?? OriginalFileName;
        var NormalizedAuthor = Options.Author;
        var NormalizedCategory = Options.Category;

        // Set when this folder supplies the author or category. Both can be set at the same depth
        // if the two positions are equal.
        var TempCategoryAuthor = false;
        if (ChildDepth == Options.Author_PathPosition)
        {
            TempCategoryAuthor = true;
            NormalizedAuthor = NormalizedFileName;
            NormalizedAuthor = Options.Author_Normalize?.Invoke(NormalizedAuthor) ?? NormalizedAuthor;
        }

        if (ChildDepth == Options.Category_PathPosition)
        {
            TempCategoryAuthor = true;
            NormalizedCategory = NormalizedFileName;
            NormalizedCategory = Options.Category_Normalize?.Invoke(NormalizedCategory) ?? NormalizedCategory;
        }

        // The child's destination is the parent's destination plus the normalized folder name,
        // unless the folder was consumed. For example, parent ["Docs"] with folder "2020" becomes
        // ["Docs", "2020"], while an author folder leaves it at ["Docs"].
        var NormalizedPaths = new List<string>
        {
            Options.Destination_Folder,

        }.ToImmutableList();
        if (!TempCategoryAuthor) NormalizedPaths = NormalizedPaths.Add(NormalizedFileName);



        // The with-expression copies every other setting, including filters and delegates, so they
        // apply unchanged at every depth.
        var NormalizedChildOption = Options with
        {
            Source_Path = FilePath,
            Destination_Folder = NormalizedPaths,
            Author = NormalizedAuthor,
            Category = NormalizedCategory,
        };

        return GenerateTree(NormalizedChildOption, ChildDepth, Token);
    }

    /// <summary>
    /// An entry is kept only if its attributes match the filter and Exclude_Custom does not return
    /// true; a null delegate excludes nothing. If reading attributes throws, the error is logged
    /// and the entry stays included. If only the delegate throws, the attribute result stands.
    /// </summary>
    bool Is_Included(string FullPath, DocumentFileOptions Options)
    {
        var Include = true;
        try
        {
            var Attributes = FileSystem.GetAttributesFromPath(FullPath);
            Include &= Options.Matches(Attributes);
            Include &= Options.Exclude_Custom?.Invoke(FullPath) != true;
        }
        catch (Exception ex)
        {
            Logger?.Error(ex);
        }
        return Include;
    }

    /// <summary>
    /// Same rule as the file overload, applied with the folder filter.
    /// </summary>
    bool Is_Included(string FullPath, DocumentFolderOptions Options)
    {
        var Include = true;
        try
        {
            var Attributes = FileSystem.GetAttributesFromPath(FullPath);
            Include &= Options.Matches(Attributes);
            Include &= Options.Exclude_Custom?.Invoke(FullPath) != true;
        }
        catch (Exception ex)
        {
            Logger?.Error(ex);
        }
        return Include;
    }

    private ImmutableList<Frame<DocumentFilePacket>> CreateFileJobs(ImportTreeOptions Options, string OutputDirectory, IEnumerable<String> FilePaths)
    {
        return ImmutableList.Create<Frame<DocumentFilePacket>>();
    }
    // FullPath -> DocumentPacket
    private ImmutableList<Frame<DocumentFolderPacket>> CreateFolderJobs(ImportTreeOptions Options, IEnumerable<String> FilePaths) => FilePaths.Select(x => (x, Import: CreateFolderJob(Options, x))).Select(v => v.Import).ToImmutableList();

    /// <summary>
    /// Builds one folder job for a source directory. Its id is the matter id, a slash and the full
    /// source path. Its relative path is the destination segments followed by the directory name,
    /// and its parent is the matter. Creation and last-write times come from the directory in UTC,
    /// and both are attributed to the current Author, which an ancestor author folder may have set.
    /// </summary>
    private Frame<DocumentFolderPacket> CreateFolderJob(ImportTreeOptions Options, string FullPath)
    {
        var Group = 0;
        var Info = new DirectoryInfo(FullPath);

        var FileName = Info.Name;
        var Paths = new List<string>
        {
            Options.Destination_Folder
        };
        Paths.Add(FileName);
        var RelativePath = FolderNames.JoinFolderName(Paths);

        var NativeId = Options.Destination_MatterId + "/" + FullPath;
        var Frame = new Frame<DocumentFolderPacket>();
        Frame.Action.Group = Group;

        Frame.Original.Id = NativeId;
        Frame.Original.Folder.RelativePath = RelativePath;
        Frame.Original.Parent = PolymorphicIds.From(Options.Destination_MatterId, MigrationDbContextTables.MatterPacket);
        Frame.Original.Created.At = Info.CreationTimeUtc;
        Frame.Original.Created.By = PolymorphicIds.FromUser(Options.Author);
        Frame.Original.Updated.At = Info.LastWriteTimeUtc;
        Frame.Original.Updated.By = PolymorphicIds.FromUser(Options.Author);
        return Frame.Create();
    }



}
