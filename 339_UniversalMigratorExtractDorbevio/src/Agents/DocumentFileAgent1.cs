/*
 * Walks a tree of virtual document folders depth first, starting from folder id 0, and turns it
 * into a single stream of frames: folder frames, and for each document a file frame plus version
 * frames per edition. GetItemsAsync starts TraverseFoldersAsync with empty paths and blank contact
 * and matter ids. When the walk reaches a folder listed in MatterRootFolders, both ids become that
 * folder's id and the relative path starts over. Each folder is filtered by Is_Included against
 * the options. External links and internal document files then go through
 * DocumentGenerator.Synthesize_Versions, and the helpers at the end build the frames.
 * ConvertItemAsync passes every frame through unchanged, and the injected caches are only read.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v1;
using UniversalMigrator.Extract.Dorbevio.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dorbevio.Agents
{
    /// <summary>
    /// An agent whose items are already finished frames: GetItemsAsync produces them from the
    /// injected caches, and ConvertItemAsync forwards each one as is.
    /// </summary>
    internal class DocumentFileAgent1 : Agent<Frame, Include_Any>
    {
        /// <summary>
        /// The agent runs only when the base check passes and both the file and folder includes are
        /// enabled. TraverseFoldersAsync still asks each include's own IsEnabled before it emits
        /// files or folders.
        /// </summary>
        protected override bool IsEnabled()
        {
            return base.IsEnabled() && FlagOptions.AreAllEnabled(Include_DocumentFile, Include_DocumentFolder);
        }

        /// <summary>
        /// A "document file" is a file, and may consist of multiple different versions (e.g. redacted, annotated, original)
        /// </summary>
        public required Include_DocumentFile Include_DocumentFile { protected get; init; }

        /// <summary>
        /// A "document folder" is a virtual folder within the (contact / matter) folder structure but have nothing to do with
        /// files that may exist on disk.
        /// </summary>
        public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }

        /// <summary>
        /// Passed as the Cache argument to every Synthesize_Versions call.
        /// </summary>
        public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

        /// <summary>
        /// Passed as the Diagnostic argument to every Synthesize_Versions call.
        /// </summary>
        public required Include_DiagnosticContent_CachePath Include_DiagnosticContent { protected get; init; }

        /// <summary>
        /// Read for the matter-id and folder-path filters in Is_Included, the folder type filter,
        /// the source root passed to the generator, and the four edition switches (stacked,
        /// original, annotated, redacted).
        /// </summary>
        public required DocumentFileAgentOptions CustomOptions { protected get; init; }

        /// <summary>
        /// Looked up by folder id at the start of each traversal step; a hit marks that folder as a
        /// matter root.
        /// </summary>
        public required MatterCache_ByFolderId MatterRootFolders { protected get; init; }

        /// <summary>
        /// Child folders keyed by parent folder id; the traversal reads it with a null-forgiving
        /// index for every visited folder.
        /// </summary>
        public required DocumentFolderCache_ByParentFolderId Folders_ByParentFolderId { protected get; init; }

        /// <summary>
        /// Document ids per folder id, resolved through Documents.ById; ids with no match are
        /// dropped.
        /// </summary>
        public required DocumentFileInDocumentFolderCache FolderDocuments { protected get; init; }

        /// <summary>
        /// Document files by id; a failed lookup yields null, which the per-folder query filters
        /// out.
        /// </summary>
        public required DocumentFileCache Documents { protected get; init; }

        /// <summary>
        /// Passed straight to the generator.
        /// </summary>
        public required PageCache PageCache { protected get; init; }

        /// <summary>
        /// Passed straight to the generator for building annotated versions.
        /// </summary>
        public required AnnotationCache Annotations { protected get; init; }

        /// <summary>
        /// Resolves each folder link's ExternalDocumentId; links that resolve to null are dropped.
        /// </summary>
        public required LinkCache Links { protected get; init; }

        /// <summary>
        /// External document links per folder id; each visited folder's links are processed before
        /// its internal documents.
        /// </summary>
        public required ExternalDocumentInDocumentFolderCache FolderLinks { protected get; init; }

        /// <summary>
        /// The frames are already complete, so the input frame is the only output.
        /// </summary>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(Frame Input, QueryExtractorInputContext InputContext)
        {
            yield return Input;
        }

        /// <summary>
        /// Calling the async iterator only builds it, so no folder is read until the caller
        /// enumerates the result.
        /// </summary>
        protected override IAsyncEnumerable<Frame> GetItemsAsync(CancellationToken Token)
        {
            // Absolute lists hold every ancestor from the walk's start. Relative lists are cleared
            // whenever a matter root is entered.
            var AbsoluteFolders = ImmutableList<DocumentFolder>.Empty;
            var RelativeFolders = ImmutableList<DocumentFolder>.Empty;
            var RelativePath = ImmutableList<string>.Empty;
            var AbsolutePath = ImmutableList<string>.Empty;
            return TraverseFoldersAsync
            (AbsoluteFolders: AbsoluteFolders, AbsolutePath: AbsolutePath, RelativeFolders: RelativeFolders, RelativePath: RelativePath, ContactId: string.Empty, MatterId: string.Empty, FolderId: 0, Token: Token);
        }

        /// <summary>
        /// Applies three filters in order, and each one runs only while Result is still true. With
        /// Include_DocumentContent_MatterId_Empty false and a blank MatterId, the first check
        /// already returns false and the path check never runs. Failing here only stops emission:
        /// the caller still recurses into child folders.
        /// </summary>
        bool Is_Included(string MatterId, ImmutableList<string> AbsolutePath)
        {
            var Result = true;

            // MatterId stays blank until the walk enters a folder found in MatterRootFolders, so a
            // blank id means the folder lies outside every matter root.
            if (Result == true && CustomOptions.Include_DocumentContent_MatterId_Empty == false && MatterId.IsBlank())
            {
                Result = false;
            }

            if (Result == true && CustomOptions.Include_DocumentContent_MatterId_Exists == false && MatterId.IsNotBlank())
            {
                Result = false;
            }

            // Prefix match on the folder path. Say the target is [A, B], the absolute path is
            // [Root, A, B, C] and the relative-to-root option is on. Skip(1) gives [A, B, C],
            // Take(2) gives [A, B], the sequences match, and the folder is included. For [Root, A]
            // the result is [A], which differs in length from [A, B], so ancestors of the target
            // are excluded.
            if(Result == true && CustomOptions.Include_DocumentContent_InFolder_WithPath == true)
            {
                // We want documents that exist in a specific folder
                var TargetPosition = CustomOptions.Include_DocumentContent_InFolder_WithPath_Value;

                // The sequence is lazy; Skip and Take only reshape it before the comparison.
                var Position = AbsolutePath.AsEnumerable();
                if(CustomOptions.Include_DocumentContent_InFolder_WithPath_Value_RelativeToRoot == true)
                {
                    // Get relative to root, when Absolute =
                    // A
                    // A, B
                    // A, B, C,
                    //
                    // ->
                    // []
                    // [B]
                    // [B, C]
                    //
                    // is answer.

                    Position = Position.Skip(1);
                }

                // [A, B] == [A, B, C]
                Position = Position.Take(TargetPosition.Length); // Normalize so the runtime target is [A, B]
                
                // Sequences of different length are never equal. Items compare with invariant
                // culture ignoring case, so "Letters" matches "letters".
                if (Position.SequenceEqual(TargetPosition, StringComparer.InvariantCultureIgnoreCase) == false) // Ignore case to be flexible in user-input!
                {
                    Result = false;
                }
            }

            return Result;
        }

        /// <summary>
        /// Traverse the folder structure, visiting document files that exist in those folders
        /// </summary>
        protected async IAsyncEnumerable<Frame> TraverseFoldersAsync(string ContactId, string MatterId, long FolderId, ImmutableList<DocumentFolder> AbsoluteFolders, ImmutableList<string> AbsolutePath, ImmutableList<DocumentFolder> RelativeFolders, ImmutableList<string> RelativePath, [EnumeratorCancellation]CancellationToken Token)
        {
            // Cancellation is checked only on entry; when set, this folder and its whole subtree
            // produce nothing and no exception is thrown.
            if (Token.IsCancellationRequested == true) yield break;

            {
                // The lookup returns null on a miss, so the null-conditional makes
                // MatterFolderCandidate null for ordinary folders.
                var MatterFolderCandidate = MatterRootFolders.ById.TryGetValue(FolderId)?.Id;
                if (MatterFolderCandidate is { } MatterFolderId)
                {
                    // Both ids get the same folder id string. They then travel down through the
                    // recursion until a deeper matter root replaces them.
                    ContactId = $"{MatterFolderId}";
                    MatterId = $"{MatterFolderId}";

                    // The relative path restarts at the matter root, so the names below it are
                    // relative to the matter rather than to the whole tree.
                    RelativeFolders = ImmutableList.Create<DocumentFolder>();
                    RelativePath = ImmutableList.Create<string>();
                }
            }

            // A folder's own documents are checked with its absolute path. That includes the
            // starting folder 0, whose path is empty.
            if (Include_DocumentFile.IsEnabled() == true && Is_Included(MatterId, AbsolutePath) == true)
            {
                // One folder name is built from the relative path and shared by every document
                // emitted from this folder.
                var Original_FolderName = FolderNames.JoinFolderName(RelativePath);

                // Compute the target documents:
                // This is a per-folder pass instead of a global pass, since we can decide
                // for each folder whether to convert or not.
                var Files = FolderLinks.LinksByFolder[FolderId]
                .Select(x => new { x, v = Links.ById.TryGetValue(x.ExternalDocumentId) })
                .Select(x => new { FolderLink = x.x, Link = x.v })
                .Where(x => x.Link != null)
                .ToList();

                // Document ids that aren't in the document cache are removed, so only real
                // DocumentFile entries reach extraction.
                var Documents_In_Folder = FolderDocuments.DocumentsByFolder[FolderId]
                .Select(x => new { x, v = Documents.ById.TryGetValue(x) })
                .Select(x => x.v)
                .WhereIsNotNull()
                .ToList();

                AgentLogger.Information("Analyzing folder: {@Folder} ({@External} external, {@Internal} internal)", FolderId, Files.Count, Documents_In_Folder.Count);

                // External links are extracted one at a time, in order, and their frames are
                // yielded before any internal document's.
                if(Files.Any() == true)
                {
                    foreach (var File in Files)
                    {
                        // The folder list from the walk's start becomes the path argument, so the
                        // document id includes every ancestor folder id.
                        var x = ExtractDocuments(File.FolderLink, File.Link, AbsoluteFolders, ContactId, MatterId, Original_FolderName, Token);
                        foreach (var y in x)
                        {
                            yield return y;
                        }
                    }
                }

                if (Documents_In_Folder.Any() == true)
                {
                    // Internal documents are extracted in parallel. Each worker materializes one
                    // document's frames with ToList, so they stay together. Without buffering, a
                    // document's frames are handed on as soon as it finishes, so their order
                    // across documents isn't fixed.
                    var Documents = Documents_In_Folder.AsParallel().WithMergeOptions(ParallelMergeOptions.NotBuffered).WithExecutionMode(ParallelExecutionMode.ForceParallelism).SingleThreadInDebug().Select(x => new { x, v = ExtractDocuments(x, AbsoluteFolders, ContactId, MatterId, Original_FolderName, Token).ToList() }).Select(x => x.v).SelectMany();
                    foreach(var Document in Documents)
                    {
                        yield return Document;
                    }
                }
            }

            // Recursion continues even when this folder failed Is_Included, so deeper folders can
            // still match a path filter.
            var Folders = Folders_ByParentFolderId.ByIds[FolderId]!;
            foreach (var Folder in Folders)
            {
                // Immutable Add returns new lists, so each child gets its own path and its
                // siblings' lists stay untouched.
                var Child_AbsoluteFolders = AbsoluteFolders.Add(Folder);
                var Child_RelativeFolders = RelativeFolders.Add(Folder);
                var Child_AbsolutePath = AbsolutePath.Add(Folder.Description);
                var Child_RelativePath = RelativePath.Add(Folder.Description);

                // The check runs against the parent's ancestors, not the child list that already
                // holds Folder. A folder that already appears above is skipped with its whole
                // subtree, which ends the loop.
                if (AbsoluteFolders.Contains(Folder) == true)
                {
                    // Cycle detected. Continue onwards to a different path.
                    continue;
                }

                // Folders whose Type is not in the configured set are skipped together with every
                // descendant: no folder frame and no recursion. The log path drops its first
                // segment.
                if(CustomOptions.Include_DocumentContent_InFolder_OfType.Contains(Folder.Type) == false)
                {
                    // Documents are contained in specific places in the matter, so not all folders are relevant!
                    var TempPath = Child_AbsolutePath.JoinPathUser(skip: 1);/*Trim the matter folder*/
                    AgentLogger.Information("Skipping folder: {@Folder} because it is of type: {@Type}", TempPath, Folder.Type);
                    continue;
                }

                // The folder frame uses the parent's MatterId. For a folder that is itself a
                // matter root, the ids change only when the recursive call starts, so that root's
                // own frame is tested and parented with the outer ids.
                if(Include_DocumentFolder.IsEnabled() == true && Is_Included(MatterId, Child_AbsolutePath) == true)
                {
                    // Yield the virtual folder to represent how folders and files are organized.
                    // Use 'Frame.AggregateId' since IDs are unstable + lack type information
                    var DocumentFolder_ParentFolderId_AggregateId = Frame.AggregateId
                    (
                        from x in Child_AbsoluteFolders select $"{x.Id}"
                    );

                    // Get a unique relative path (not absolute since we need a valid frame ID, name itself is irrelevant)
                    var DocumentFolder_RelativePath = FolderNames.JoinFolderName
                    (
                        Child_RelativePath
                    );

                    (var PolymorphicPacket_ParentId, var PolymorphicPacket_ParentType) = PolymorphicIds.FirstValidOrBlank
                    (
                        (MatterId, MigrationDbContextTables.MatterPacket),
                        (ContactId, MigrationDbContextTables.ContactPacket)
                    );

                    // ReferenceCode keeps the raw folder id next to the aggregated id, and the
                    // creation time is shifted into the target time zone.
                    Frame<DocumentFolderPacket> FolderFrame = new Frame<DocumentFolderPacket>()
                    {
                        Original =
                        {
                            Id = DocumentFolder_ParentFolderId_AggregateId,
                            ReferenceCode = $"{Folder.Id}",
                            Folder =
                            {
                                RelativePath = DocumentFolder_RelativePath,
                            },
                            Parent = PolymorphicIds.From(PolymorphicPacket_ParentId, PolymorphicPacket_ParentType),
                            Created =
                            {
                                At = Folder.Created_At.WithTimeZone(TargetTimeZone.Value),
                            }
                        }
                    }.Create();
                    yield return FolderFrame;
                }

                // ContactId and MatterId pass down unchanged; the child call replaces them only if
                // the child is itself a matter root.
                var Traversal = TraverseFoldersAsync
                (
                    ContactId: ContactId, MatterId: MatterId,
                    FolderId: Folder.Id,
                    AbsoluteFolders: Child_AbsoluteFolders, AbsolutePath: Child_AbsolutePath,
                    RelativeFolders: Child_RelativeFolders, RelativePath: Child_RelativePath,
                    Token: Token
                );

                var y = Traversal.DefaultAwait();

                // Frames from the subtree are re-yielded one by one, so the whole tree flows out
                // through this one stream, with each folder frame before its contents.
                await foreach(var z in y)
                {
                    yield return z;
                }
            }
        }

        /// <summary>
        /// Extracts the set of Documents that should be exported, and their target metadata.
        /// No folder information is present.
        /// Exports (1) original, (2) redacted, (3) annotated, (4) annotated + redacted (stacked)
        /// </summary>
        IEnumerable<Frame> ExtractDocuments(ExternalDocumentInDocumentFolder FolderLink, ExternalDocument Link, ImmutableList<DocumentFolder> AbsolutePath, string ContactId, string MatterId, string RelativePath, CancellationToken Token)
        {
            // Cancellation is checked only before any work; once generation starts, this link
            // finishes.
            if (Token.IsCancellationRequested == true) yield break;

            // Every file and version frame for this link uses this id as its parent. It combines
            // each ancestor folder id with the link id.
            var Id = Frame.AggregateId
            (
                from x in AbsolutePath select $"{x.Id}",
                $"{Link.Id}",
                UUIDExtensions.Empty()
            );

            // Only the file frames use this time; version frames take each generated version's own
            // Created_At.
            var Created_At = Link.Created_At.WithTimeZone(TargetTimeZone.Value);

            // File extension is garbage with 10x legacy support.
            // Non-existent in many places
            // Is often incorrect
            // Even when present non-existent on disk, etc...
            // => Always ignore.

            var RelativeFileName = Link.FileName;
            var FileExtension = string.Empty;

            // Frames are collected first because C# does not allow yield return inside a try block
            // that has a catch clause.
            var Frames = new List<Frame>();
            try
            {
                // The result is keyed by DocumentVersion, and only versions that were produced
                // appear, so each edition below checks for its key first.
                var TargetVersion = DocumentGenerator.Synthesize_Versions
                (
                    Document: Link,
                    Annotations: Annotations,

                    Cache: Include_DocumentContent_CachePath,
                    CustomOptions: CustomOptions,

                    Skip_If_Source_Doesnt_Exist_With_ErrorKind: CustomOptions.Include_DocumentContent_Source_Root,

                    PageCache: PageCache,
                    Diagnostic: Include_DiagnosticContent,
                    Logger: AgentLogger
                );

                // Emit a generic stacked document

                if (CustomOptions.Include_DocumentFile_Stacked == true && TargetVersion.Any() == true)
                {
                    {
                        // The stacked file frame is emitted once any version exists, followed by
                        // one version frame for each present version, all numbered 0. For versions
                        // {Original, Redacted} with the stacked and original switches on, that
                        // gives five frames: stacked file, stacked/original, stacked/redacted,
                        // original file, original/original.
                        Frames.Add(Frame_CreateDocumentFile(EditionName: DocumentEditions.Stacked_Name, Link: Link, Id: Id, ContactId: ContactId, MatterId: MatterId, RelativePath: RelativePath, FileName: RelativeFileName, FileExtension: FileExtension, Created_At: Created_At));

                        if (TargetVersion.TryGetValue(DocumentVersion.Original, out var Original) == true)
                        {
                            Frames.Add(Frame_CreateDocumentFileVersion(EditionName: DocumentEditions.Stacked_Name, VersionName: DocumentVersions.Original_Tag, VersionNumber: 0, Id: Id, Created_At: Original.Created_At, ContentPath: Original.FullPath));
                        }

                        if (TargetVersion.TryGetValue(DocumentVersion.Annotated, out var Annotated) == true)
                        {
                            Frames.Add(Frame_CreateDocumentFileVersion(EditionName: DocumentEditions.Stacked_Name, VersionName: DocumentVersions.Annotated_Tag, VersionNumber: 0, Id: Id, Created_At: Annotated.Created_At, ContentPath: Annotated.FullPath));
                        }

                        if (TargetVersion.TryGetValue(DocumentVersion.Redacted, out var Redacted) == true)
                        {
                            Frames.Add(Frame_CreateDocumentFileVersion(EditionName: DocumentEditions.Stacked_Name, VersionName: DocumentVersions.Redacted_Tag, VersionNumber: 0, Id: Id, Created_At: Redacted.Created_At, ContentPath: Redacted.FullPath));
                        }
                    }
                }

                // Emit each of the actual documents that exist

                if (CustomOptions.Include_DocumentFile_Original == true)
                {
                    // Each single edition gets a file frame only when its version exists, so no
                    // edition is ever emitted without content.
                    if (TargetVersion.TryGetValue(DocumentVersion.Original, out var V_Original) == true)
                    {
                        Frames.Add(Frame_CreateDocumentFile(EditionName: DocumentEditions.Original_Name, Link: Link, Id: Id, ContactId: ContactId, MatterId: MatterId, RelativePath: RelativePath, FileName: RelativeFileName, FileExtension: FileExtension, Created_At: Created_At));

                        Frames.Add(Frame_CreateDocumentFileVersion(EditionName: DocumentEditions.Original_Name, VersionName: DocumentVersions.Original_Tag, VersionNumber: 0, Id: Id, Created_At: V_Original.Created_At, ContentPath: V_Original.FullPath));
                    }
                }

                // Same pattern as the original edition, keyed on the annotated version.
                if (CustomOptions.Include_DocumentFile_Annotated == true)
                {
                    if (TargetVersion.TryGetValue(DocumentVersion.Annotated, out var V_Annotated) == true)
                    {
                        Frames.Add(Frame_CreateDocumentFile(EditionName: DocumentEditions.Annotated_Name, Link: Link, Id: Id, ContactId: ContactId, MatterId: MatterId, RelativePath: RelativePath, FileName: RelativeFileName, FileExtension: FileExtension, Created_At: Created_At));

                        Frames.Add(Frame_CreateDocumentFileVersion(EditionName: DocumentEditions.Annotated_Name, VersionName: DocumentVersions.Annotated_Tag, VersionNumber: 0, Id: Id, Created_At: V_Annotated.Created_At, ContentPath: V_Annotated.FullPath));
                    }
                }

                // Same pattern, keyed on the redacted version.
                if (CustomOptions.Include_DocumentFile_Redacted == true)
                {
                    if (TargetVersion.TryGetValue(DocumentVersion.Redacted, out var V_Redacted) == true)
                    {
                        Frames.Add(Frame_CreateDocumentFile(EditionName: DocumentEditions.Redacted_Name, Link: Link, Id: Id, ContactId: ContactId, MatterId: MatterId, RelativePath: RelativePath, FileName: RelativeFileName, FileExtension: FileExtension, Created_At: Created_At));

                        Frames.Add(Frame_CreateDocumentFileVersion(EditionName: DocumentEditions.Redacted_Name, VersionName: DocumentVersions.Redacted_Tag, VersionNumber: 0, Id: Id, Created_At: V_Redacted.Created_At, ContentPath: V_Redacted.FullPath));
                    }
                }
            }
            catch (Exception Error)
            {
                // The exception is passed to Ignore and not rethrown. Any frames added before the
                // failure are still yielded below.
                Error.Ignore();
            }

            // Yielding happens outside the try block, after all generation for this link has
            // finished.
            foreach (var Item in Frames)
            {
                yield return Item;
            }
        }

        /// <summary>
        /// Extracts the set of Documents that should be exported, and their target metadata.
        /// No folder information is present.
        /// Exports (1) original, (2) redacted, (3) annotated, (4) annotated + redacted (stacked)
        /// </summary>
        IEnumerable<Frame> ExtractDocuments(DocumentFile Document, ImmutableList<DocumentFolder> AbsolutePath, string ContactId, string MatterId, string RelativePath, CancellationToken Token)
        {
            // Same flow as the link overload, except that the file frames take their name and
            // category from the DocumentFile.
            if (Token.IsCancellationRequested == true) yield break;

            // The document id takes the place of the link id, with the same ancestor folder ids in
            // front.
            var Id = Frame.AggregateId
            (
                from x in AbsolutePath select $"{x.Id}",
                $"{Document.Id}",
                UUIDExtensions.Empty()
            );

            // Converted once and shared by every file frame of this document.
            var Created_At = Document.Created_At.WithTimeZone(TargetTimeZone.Value);

            // Collected before yielding for the same reason as the link overload: yield return
            // isn't allowed inside a try with a catch.
            var Frames = new List<Frame>();
            try
            {
                // Called with the DocumentFile; from here on the output goes through the same
                // version lookups as for links.
                var TargetVersion = DocumentGenerator.Synthesize_Versions
                (
                    Document: Document,
                    Annotations: Annotations,

                    Cache: Include_DocumentContent_CachePath,
                    CustomOptions: CustomOptions,
                    
                    Skip_If_Source_Doesnt_Exist_With_ErrorKind: CustomOptions.Include_DocumentContent_Source_Root,
                    
                    PageCache: PageCache,
                    Diagnostic: Include_DiagnosticContent,
                    Logger: AgentLogger
                );

                // Emit a generic stacked document

                if (CustomOptions.Include_DocumentFile_Stacked == true && TargetVersion.Any() == true)
                {
                    {
                        // Stacked output needs at least one version; the three version frames
                        // below are added only for versions that exist.
                        Frames.Add(Frame_CreateDocumentFile(EditionName: DocumentEditions.Stacked_Name, Document: Document, Id: Id, ContactId: ContactId, MatterId: MatterId, RelativePath: RelativePath, Created_At: Created_At));

                        if (TargetVersion.TryGetValue(DocumentVersion.Original, out var Original) == true)
                        {
                            Frames.Add(Frame_CreateDocumentFileVersion(EditionName: DocumentEditions.Stacked_Name, VersionName: DocumentVersions.Original_Tag, VersionNumber: 0, Id: Id, Created_At: Original.Created_At, ContentPath: Original.FullPath));
                        }

                        if (TargetVersion.TryGetValue(DocumentVersion.Annotated, out var Annotated) == true)
                        {
                            Frames.Add(Frame_CreateDocumentFileVersion(EditionName: DocumentEditions.Stacked_Name, VersionName: DocumentVersions.Annotated_Tag, VersionNumber: 0, Id: Id, Created_At: Annotated.Created_At, ContentPath: Annotated.FullPath));
                        }

                        if (TargetVersion.TryGetValue(DocumentVersion.Redacted, out var Redacted) == true)
                        {
                            Frames.Add(Frame_CreateDocumentFileVersion(EditionName: DocumentEditions.Stacked_Name, VersionName: DocumentVersions.Redacted_Tag, VersionNumber: 0, Id: Id, Created_At: Redacted.Created_At, ContentPath: Redacted.FullPath));
                        }
                    }
                }

                // Emit each of the actual documents that exist

                if (CustomOptions.Include_DocumentFile_Original == true)
                {
                    // A single edition is emitted only when its matching version was generated.
                    if (TargetVersion.TryGetValue(DocumentVersion.Original, out var Original) == true)
                    {
                        Frames.Add(Frame_CreateDocumentFile(EditionName: DocumentEditions.Original_Name, Document: Document, Id: Id, ContactId: ContactId, MatterId: MatterId, RelativePath: RelativePath, Created_At: Created_At));

                        Frames.Add(Frame_CreateDocumentFileVersion(EditionName: DocumentEditions.Original_Name, VersionName: DocumentVersions.Original_Tag, VersionNumber: 0, Id: Id, Created_At: Original.Created_At, ContentPath: Original.FullPath));
                    }
                }

                if (CustomOptions.Include_DocumentFile_Annotated == true)
                {
                    if (TargetVersion.TryGetValue(DocumentVersion.Annotated, out var Annotated) == true)
                    {
                        Frames.Add(Frame_CreateDocumentFile(EditionName: DocumentEditions.Annotated_Name, Document: Document, Id: Id, ContactId: ContactId, MatterId: MatterId, RelativePath: RelativePath, Created_At: Created_At));

                        Frames.Add(Frame_CreateDocumentFileVersion(EditionName: DocumentEditions.Annotated_Name, VersionName: DocumentVersions.Annotated_Tag, VersionNumber: 0, Id: Id, Created_At: Annotated.Created_At, ContentPath: Annotated.FullPath));
                    }
                }

                if (CustomOptions.Include_DocumentFile_Redacted == true)
                {
                    if (TargetVersion.TryGetValue(DocumentVersion.Redacted, out var Redacted) == true)
                    {
                        Frames.Add(Frame_CreateDocumentFile(EditionName: DocumentEditions.Redacted_Name, Document: Document, Id: Id, ContactId: ContactId, MatterId: MatterId, RelativePath: RelativePath, Created_At: Created_At));

                        Frames.Add(Frame_CreateDocumentFileVersion(EditionName: DocumentEditions.Redacted_Name, VersionName: DocumentVersions.Redacted_Tag, VersionNumber: 0, Id: Id, Created_At: Redacted.Created_At, ContentPath: Redacted.FullPath));
                    }
                }
            }
            catch (Exception Error)
            {
                // The failure is swallowed, so one bad document doesn't stop the rest of the
                // folder or the parallel query.
                Error.Ignore();
            }

            // Any frames gathered before an exception are still yielded.
            foreach (var Item in Frames)
            {
                yield return Item;
            }
        }

        /// <summary>
        /// For external links the category id is always default, and the file name and extension
        /// come from the caller.
        /// </summary>
        static Frame<DocumentFilePacket> Frame_CreateDocumentFile(string EditionName, ExternalDocument Link, string Id, string ContactId, string MatterId, string RelativePath, string FileName, string FileExtension, DateTimeOffset Created_At)
        {
            return DocumentFrameHelpers.Frame_CreateDocumentFile(EditionName: EditionName, RemoteId: Link.Id, ParentId: Id, ContactId: ContactId, MatterId: MatterId, CategoryId: default, RelativePath: RelativePath, FileName: FileName, FileExtension: FileExtension, Created_At: Created_At);
        }

        /// <summary>
        /// Version frames share the aggregated id as parent. VersionNumber is 0 in every call in
        /// this class.
        /// </summary>
        static Frame<DocumentFileVersionPacket> Frame_CreateDocumentFileVersion(string EditionName, string VersionName, long VersionNumber, string Id, DateTime Created_At, string ContentPath)
        {
            return DocumentFrameHelpers.Frame_CreateDocumentFileVersion(EditionName: EditionName, VersionName: VersionName, VersionNumber: VersionNumber, ParentId: Id, Created_At: Created_At, ContentPath: ContentPath);
        }
        /// <summary>
        /// Internal documents use their description as the file name with an empty extension, and
        /// carry their own category id.
        /// </summary>
        static Frame<DocumentFilePacket> Frame_CreateDocumentFile(string EditionName, DocumentFile Document, string Id, string ContactId, string MatterId, string RelativePath, DateTimeOffset Created_At)
        {
            return DocumentFrameHelpers.Frame_CreateDocumentFile(EditionName: EditionName, RemoteId: Document.Id, ParentId: Id, ContactId: ContactId, MatterId: MatterId, CategoryId: Document.CategoryId, RelativePath: RelativePath, FileName: Document.Description, FileExtension: string.Empty, Created_At: Created_At);
        }
    }
}
