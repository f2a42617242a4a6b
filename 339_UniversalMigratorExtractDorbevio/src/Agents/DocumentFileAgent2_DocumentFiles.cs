/*
 * Turns each document record that passes the id filter into document file and version frames, one
 * set for every folder path the document sits in, or into error frames when it has no pages or too
 * many. ConvertItemAsync resolves the document's folder paths from the folder and matter caches
 * and applies the page-count guards. It then waits on the shared AgentLimiter for as many permits
 * as the document has pages before generating content. DocumentGenerator builds the available
 * versions from the source roots found by GetSourceRoots. The static factories CreateDocumentFile
 * and CreateDocumentFileVersion build packets whose ids tie each version to its file, and the
 * Include_DocumentFile_* options decide which editions are emitted.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.RateLimiting;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dorbevio.Data;
using UniversalMigrator.Extract.Dorbevio.DocumentGeneration;
using UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v3;
using UniversalMigrator.Extract.Dorbevio.Engines;
using UniversalMigrator.Extract.Dorbevio.Legacy;
using UniversalMigrator.Messages;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Utility.MIME;

namespace UniversalMigrator.Extract.Dorbevio.Agents
{
    internal class DocumentFileAgent2_DocumentFiles : Agent<DocumentFile, Include_Any>
    {
        public required Include_DocumentFile Include_DocumentFile { protected get; init; }
        public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
        public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }
        /// <summary>
        /// Gates the start, per-version and end log lines, and is also handed to
        /// DocumentGenerator.Synthesize_Versions.
        /// </summary>
        public required Include_DiagnosticContent_CachePath Include_DiagnosticContent { protected get; init; }
        public required Include_DiagnosticContent_CachePath Include_DiagnosticContent_CachePath { protected get; init; }
        public required DocumentFileAgentOptions CustomOptions { protected get; init; }
        public required DocumentFolderCache DocumentFolderCache { protected get; init; }
        public required MatterCache_ByFolderId MattersByFolderId { protected get; init; }
        /// <summary>
        /// Looked up by the input document's id to collect the id of every folder that holds the
        /// document, so one document can yield frames under several folders.
        /// </summary>
        public required DocumentFileInDocumentFolderCache_ByDocumentId FolderDocumentCache_ByDocumentId { protected get; init; }
        public required DocumentFileInDocumentFolderCache FolderDocuments { protected get; init; }
        public required AnnotationCache Annotations { protected get; init; }
        /// <summary>
        /// Supplies the page count per document; a document with no entry counts as zero pages,
        /// which trips the empty guard.
        /// </summary>
        public required PageCache PageCache { protected get; init; }
        /// <summary>
        /// Used both when resolving paths and by GetSourceRoots to find archive folders holding the
        /// document's image content.
        /// </summary>
        public required ArchiveCache_ByFolderId ArchiveCache { protected get; init; }
        public required Filter_Ids<DocumentFilePacket, long> Filter_Ids { protected get; init; }
        /// <summary>
        /// Shared limiter whose permits are taken per page, so large documents use more of the
        /// common budget than small ones.
        /// </summary>
        public required AgentLimiter AgentLimiter { protected get; init; }

        /// <summary>
        /// Returns null rather than an item count; throttling instead happens inside
        /// ConvertItemAsync through AgentLimiter, weighted by page count.
        /// </summary>
        protected override int? Maximum_Concurrent_Items() => null;

        protected override IAsyncEnumerable<DocumentFile> GetItemsAsync(CancellationToken Token)
        {
            // Only documents whose id passes Filter_Ids reach ConvertItemAsync; the rest are
            // dropped before any cache lookups.
            return base.GetItemsAsync(Token)
                .Where(x => Filter_Ids.Includes(x.Id));
        }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFile Input, QueryExtractorInputContext InputContext)
        {
            // Started before path resolution and limiter waiting, so the elapsed time in the end
            // log includes time spent queued for permits.
            var Trace_Total = Stopwatch.StartNew();
            if (Include_DiagnosticContent.IsEnabled())
                AgentLogger.Information(_LogMessages.Callback_Debug_Start,
                    Input.Id, Input.Description
                );
            // Paths_All drives every later step; Paths_Intersect is only passed to the diagnostic
            // log here.
            GetPaths(
                FolderDocumentCache_ByDocumentId.ByIds[Input.Id].Select(x => x.FolderId).ToList(), 
                DocumentFolderCache,
                MattersByFolderId,
                ArchiveCache,
                CustomOptions,
                out var Paths_All, 
                out var Paths_Intersect
            ); GetPaths_Log(AgentLogger, Include_DiagnosticContent_CachePath, Paths_All, Paths_Intersect);
            #region Guards
            // Despite its name this flag means "go on to generate": it stays true only while the
            // document has at least one path and passes both page guards.
            var InterruptScope_PathConstraints = true;
            // With no paths the flag turns false, so neither guard fires and nothing but the log
            // lines is produced for this document.
            InterruptScope_PathConstraints &= Paths_All.Any();

            var Pages = PageCache.ByDocument.TryGetValue(Input.Id, out var _Pages)
                ? _Pages.Length
                : 0;

            // A document with paths but zero pages gets one error frame per path, and the flag is
            // cleared so the too-many guard below is skipped.
            if (InterruptScope_PathConstraints && Pages <= 0)
            {
                InterruptScope_PathConstraints = false;
                var Paths = Paths_All;
                for (int Indice = 0; Indice < Paths.Length; Indice++)
                {
                    var Path = Paths[Indice];
                    var FileName = GetFolderName(Path.AbsolutePath);
                    // Each error gets a fresh random id and points back to the document through
                    // Parent, with the folder name as its view url.
                    yield return new Frame<ErrorPacket>()
                    {
                        Original =
                        {
                            Id = Frame.RandomId(),
                            ReferenceCode = _LogMessages.Debug_Exclusion_Empty_DocumentVersions_ErrorId,
                            Description = $"{_LogMessages.Debug_Exclusion_Empty_DocumentVersions_Prefix}{Pages}{_LogMessages.Debug_Exclusion_Empty_DocumentVersions_Suffix}",
                            Parent = { Id = $"{Input.Id}" }
                        },
                        Source = {
                            View_Url = FileName
                        }
                    }.Create();
                }
            }
            // Runs only if the empty guard did not fire; for example, a maximum of 500 and a
            // document of 600 pages gives one error per path and no content.
            if (InterruptScope_PathConstraints && Pages > CustomOptions.Include_DocumentVersions_MaxPageCount)
            {
                InterruptScope_PathConstraints = false;
                var Paths = Paths_All;
                for (int Indice = 0; Indice < Paths.Length; Indice++)
                {
                    var Path = Paths[Indice];
                    var FileName = GetFolderName(Path.AbsolutePath);
                    yield return new Frame<ErrorPacket>()
                    {
                        Original =
                        {
                            Id = Frame.RandomId(),
                            ReferenceCode = _LogMessages.Debug_Exclusion_Too_Many_DocumentVersions_ErrorId,
                            Description = $"{_LogMessages.Debug_Exclusion_Too_Many_DocumentVersions_Prefix}{Pages}{_LogMessages.Debug_Exclusion_Too_Many_DocumentVersions_Suffix}",
                            Parent = { Id = $"{Input.Id}" }
                        },
                        Source = {
                            View_Url = FileName
                        }
                    }.Create();
                }
            }
            #endregion

            // The lease asks for Pages permits and is disposed at the end of the block, so the
            // permits stay taken across content generation and all the frames yielded for every
            // path.
            if (InterruptScope_PathConstraints)
            using (var Grant = await AgentLimiter.Limiter.AcquireAsync(Pages, InputContext.Token).DefaultAwait())
            {
                // Roots are built once per document from all of its paths, not per path.
                var Sources = GetSourceRoots(ArchiveCache, Paths_All,
                    CustomOptions.Include_DocumentContent_Source_Root
                );
                // Returns a lookup from version kind to the generated file's full path and
                // creation time; a kind that could not be produced is simply missing and its
                // frames are skipped below.
                var Versions = DocumentGenerator.Synthesize_Versions(Input, Annotations, 
                    Include_DocumentContent_CachePath, 
                    CustomOptions, 
                    Sources,
                    PageCache,
                    Include_DiagnosticContent, Include_DiagnosticContent_CachePath, AgentLogger
                );
                if (Include_DiagnosticContent.IsEnabled())
                    foreach (var (Version, Result) in Versions)
                        AgentLogger.Information(_LogMessages.Callback_Debug_Version,
                            Version, Result.FullPath
                        );
                #region Create Frames
                // Name and extension come from the document description, limited to the configured
                // maximum file name size, and are shared by every path and edition.
                FileNames.FriendlyFileNameAndExtension(Input.Description, UniversalMigrator.Extract.Dorbevio._EtlOptions.Filename_Max_Size,
                    out var FileName, out var FileNameExtension);
                var DocumentCategoryId = $"{Input.CategoryId}";
                // Every path gets its own full set of edition files and versions; ids include the
                // folder id, so copies of the same document in different folders do not collide.
                var Paths = Paths_All;
                for (int Indice = 0; Indice < Paths.Length; Indice++)
                {
                    var Path = Paths[Indice];
                    var Prefix = _Prefixes.DocumentFile;
                    var Id = $"{Input.Id}";
                    var FolderId = $"{Path.FolderId}";
                    var RelativePath = GetFolderName(Path.RelativePath);
                    var AbsolutePath = GetFolderName(Path.AbsolutePath);
                    (var ParentId, var ParentType) = GetFolderParent(Path.Matter);
                    var PacketStatus = GetPacketStatus(Path);

                    // Local helpers capture the path-specific values so each edition only varies
                    // by its edition name and version details.
                    Frame<DocumentFilePacket> CreateEditionFile(string EditionName) => CreateDocumentFile(
                        Prefix, Id, PacketStatus, EditionName, FolderId, DocumentCategoryId,
                        ParentId, ParentType, AbsolutePath, RelativePath,
                        FileName, FileNameExtension, Input.Created_At, Input.Updated_At);

                    // The DateTime creation time is converted implicitly to the DateTimeOffset the
                    // factory expects.
                    Frame<DocumentFileVersionPacket> CreateEditionVersion(string EditionName, string VersionTag, long DisplayOrder, string ContentPath, DateTime Created_At) => CreateDocumentFileVersion(
                        Prefix, Id, PacketStatus, EditionName, FolderId,
                        VersionTag, DisplayOrder, ContentPath, Created_At);

                    #region Document File Stacked
                    // The stacked edition is one file carrying up to three versions; Any() keeps a
                    // versionless stacked file from being emitted when nothing was generated.
                    if (this.CustomOptions.Include_DocumentFile_Stacked && Versions.Any())
                    {
                        yield return CreateEditionFile(DocumentEditions.Stacked_Name);

                        #region Version A: Original / Clean
                        if (Versions.TryGetValue(DocumentVersion.Original,
                            out var DocumentVersion_Original))
                        {
                            // Display orders 0, 1 and 2 are fixed per kind, so gaps can occur: if
                            // only the annotated version exists, the stacked file has a single
                            // version with order 1.
                            yield return CreateEditionVersion(
                                DocumentEditions.Stacked_Name, DocumentVersions.Original_Tag, 0,
                                DocumentVersion_Original.FullPath,
                                DocumentVersion_Original.Created_At);
                        }
                        if (Versions.TryGetValue(DocumentVersion.Annotated,
                            out var DocumentVersion_Annotated))
                        {
                            yield return CreateEditionVersion(
                                DocumentEditions.Stacked_Name, DocumentVersions.Annotated_Tag, 1,
                                DocumentVersion_Annotated.FullPath,
                                DocumentVersion_Annotated.Created_At);
                        }
                        if (Versions.TryGetValue(DocumentVersion.Redacted,
                            out var DocumentVersion_Redacted))
                        {
                            yield return CreateEditionVersion(
                                DocumentEditions.Stacked_Name, DocumentVersions.Redacted_Tag, 2,
                                DocumentVersion_Redacted.FullPath,
                                DocumentVersion_Redacted.Created_At);
                        }
                        #endregion
                    }
                    #endregion

                    #region Version B: Original
                    // Each separate edition is emitted only when its option is on and that version
                    // was generated, and it always carries exactly one version at order 0.
                    if (this.CustomOptions.Include_DocumentFile_Original &&
                        Versions.TryGetValue(DocumentVersion.Original,
                        out var Edition_Original))
                    {
                        yield return CreateEditionFile(DocumentEditions.Original_Name);
                        yield return CreateEditionVersion(
                            DocumentEditions.Original_Name, DocumentVersions.Original_Tag, 0,
                            Edition_Original.FullPath,
                            Edition_Original.Created_At);
                    }
                    #endregion

                    #region Version C: Annotated
                    if (this.CustomOptions.Include_DocumentFile_Annotated &&
                        Versions.TryGetValue(DocumentVersion.Annotated,
                        out var Edition_Annotated))
                    {
                        yield return CreateEditionFile(DocumentEditions.Annotated_Name);
                        yield return CreateEditionVersion(
                            DocumentEditions.Annotated_Name, DocumentVersions.Annotated_Tag, 0,
                            Edition_Annotated.FullPath,
                            Edition_Annotated.Created_At);
                    }
                    #endregion

                    #region Version D: Redacted
                    if (this.CustomOptions.Include_DocumentFile_Redacted &&
                        Versions.TryGetValue(DocumentVersion.Redacted,
                        out var Edition_Redacted))
                    {
                        yield return CreateEditionFile(DocumentEditions.Redacted_Name);
                        yield return CreateEditionVersion(
                            DocumentEditions.Redacted_Name, DocumentVersions.Redacted_Tag, 0,
                            Edition_Redacted.FullPath,
                            Edition_Redacted.Created_At);
                    }
                    #endregion
                }
                #endregion
            }

            // Logged even when a guard stopped generation, so every filtered document shows an end
            // entry with its total time.
            if (Include_DiagnosticContent.IsEnabled())
                AgentLogger.Information(_LogMessages.Callback_Debug_End,
                    Input.Id, Input.Description, Trace_Total.Elapsed
                );
        }
        /// <summary>
        /// Collects image roots from archives met along each path, then appends the default root so
        /// there is always at least one entry at the end.
        /// </summary>
        private static ImmutableArray<DocumentContentSourceRoot> GetSourceRoots(
            ArchiveCache_ByFolderId Archives,
            IEnumerable<DorbevioPath> Paths,
            DocumentContentSourceRoot DefaultRoot)
        {
            var Sources = new List<DocumentContentSourceRoot>();
            foreach (var path in Paths)
            {
                // Walks each path's folders from last to first, so archives attached to later
                // folders in the path are listed before those on earlier ones.
                foreach (var folder in path.AbsolutePath.Reverse())
                {
                    // Every folder with an archive adds a root; a folder shared by several paths
                    // adds the same root more than once.
                    if(Archives.ById.TryGetValue(folder.Id, out var archive))
                    {
                        // Each archive root points at separate TIF and PDF image subfolders under
                        // the archive's path.
                        var Source = new DocumentContentSourceRoot() {
                            Tif_Root = Path.Combine(archive.Path, _Paths.Archive_Images_Tif),
                            Pdf_Root = Path.Combine(archive.Path, _Paths.Archive_Images_Pdf)
                        };
                        Sources.Add(Source);
                    }
                }
            }
            // The default root from the options is added after all archive roots, even when none
            // were found.
            Sources.Add(DefaultRoot);
            return ImmutableArray.ToImmutableArray(Sources);
        }
        /// <summary>
        /// Builds the packet for one edition of a document in one folder; its id must match the
        /// DocumentFile id that CreateDocumentFileVersion computes from the same four parts.
        /// </summary>
        protected static Frame<DocumentFilePacket> CreateDocumentFile(
            string Prefix,
            string Id,
            PacketStatus Status,
            string DocumentEdition,
            string FolderId,
            string DocumentCategoryId,
            string ParentId, string ParentType,
            string AbsolutePath, string RelativePath,
            string FileName, string FileNameExtension,
            DateTimeOffset? Created_At, DateTimeOffset? Updated_At
            )
        {
            // Combines the edition name with the file name, so the editions of one document in the
            // same folder get distinct names while sharing the extension.
            var FileName_Wide = Frame.AggregateId(FileName, DocumentEdition);
            var FileNameExtension_Wide = FileNameExtension;
            return new Frame<DocumentFilePacket>()
            {
                Original =
                {
                    Status = Status,
                    Id = Frame.AggregateId(Prefix, Id, DocumentEdition, FolderId),
                    ReferenceCode = DocumentEdition,
                    Folder = { RelativePath = RelativePath, },
                    File =
                    {
                        Name = FileName_Wide,
                        Extension = FileNameExtension_Wide,
                    },
                    Parent = PolymorphicIds.From(ParentId, ParentType),
                    DocumentCategory = {
                        Id = DocumentCategoryId,
                    },
                    Created = { At = Created_At },
                    Updated = { At = Updated_At }
                },
                Source = {
                    View_Url = AbsolutePath
                }
            }.Create();
        }
        /// <summary>
        /// Builds one version packet; its own id adds the version tag to the file's id parts, and
        /// it links to its file by recomputing that file's id from the same prefix, id, edition and
        /// folder.
        /// </summary>
        protected static Frame<DocumentFileVersionPacket> CreateDocumentFileVersion(
            string Prefix,
            string Id,
            PacketStatus Status,
            string DocumentEdition,
            string FolderId,
            string VersionTag,
            long DisplayOrder,
            string ContentPath,
            DateTimeOffset? Created_At)
        {
            // No Source view url is set here, unlike the file packet; the version points at its
            // content only through FromPath.
            return new Frame<DocumentFileVersionPacket>()
            {
                Original =
                {
                    Status = Status,
                    Id = Frame.AggregateId(Prefix, Id, DocumentEdition, FolderId, VersionTag),
                    DisplayOrder = DisplayOrder,
                    Content = { FromPath = ContentPath },
                    DocumentFile = { Id = Frame.AggregateId(Prefix, Id, DocumentEdition, FolderId) },
                    Created = { At = Created_At }
                }
            }.Create();
        }
    }
}
