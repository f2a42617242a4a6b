/*
 * Turns cached document items into folder and blob records, yielding at most one record per item.
 * GetFolderStack walks parent ids through Cache.ById to build each item's chain of folder
 * ancestors, root first. Folders get their Path from that chain via GetRelativePath. File-like
 * items get a content path from GetContentPath under the delta root folder, and are skipped when
 * they have no File record. Unknown item types yield nothing.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Extract.FenteniaCloud.Data;
using UniversalMigrator.Extract.FenteniaCloud.Data.Tabular;
using UniversalMigrator.Extract.FenteniaCloud.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenteniaCloud.Agents
{
    internal class DocumentItemAgent : Agent<DocumentItem, Include_Any>
    {
        public DocumentItemAgent() { }

        public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
        public required Include_DocumentFile Include_DocumentFile { protected get; init; }
        public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
        public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }
        public required Include_DocumentFolderNote Include_DocumentFolderNote { protected get; init; }
        public required Include_DocumentContent_RootPath Include_DocumentContent_RootPath { protected get; init; }
        public required DocumentItemCache Cache { protected get; init; }

        /// <summary>
        /// Returns the folder ancestors ordered root first, and includes the item itself only when
        /// it is a folder. Example: file F inside folder B inside folder A gives [A, B]. The walk
        /// stops at an id not in the cache, at a non-folder parent, or at an id already seen.
        /// </summary>
        protected LinkedList<DocumentItem> GetFolderStack(Guid? Id)
        {
            var output = new LinkedList<DocumentItem>();
            var stackIds = new HashSet<Guid>();

            Guid? lookupId = null;
            var documentItem = Cache.ById.TryGetValue(Id);
            if (documentItem != null)
            {
                if (documentItem.Type == DocumentItemType.Folder)
                {
                    output.AddFirst(documentItem);
                    stackIds.Add(documentItem.Id);
                }
                lookupId = documentItem.ParentDocumentItemId;
            }

            while (true)
            {
                var parentDocumentItem = Cache.ById.TryGetValue(lookupId);
                if (parentDocumentItem == null)
                    break;
                if (parentDocumentItem.Type != DocumentItemType.Folder)
                    break;
                // HashSet.Add returns false for an id already in the stack, so a cycle in the
                // parent links ends the walk instead of looping forever.
                if (!stackIds.Add(parentDocumentItem.Id))
                    break;

                output.AddFirst(parentDocumentItem);

                lookupId = parentDocumentItem.ParentDocumentItemId;
            }

            return output;
        }

        /// <summary>
        /// Walks from the deepest folder toward the root, prepending each folder's Name until it
        /// reaches a folder with a RelativeFilePath. That path supplies the leading parts, minus
        /// its first two segments, and no further ancestors are used. Example: with stack [A, B,
        /// C], where only B has path "x/y/p/q", the result is [p, q, C]. B's own Name and A are not
        /// used.
        /// </summary>
        protected LinkedList<string> GetRelativePathParts(LinkedList<DocumentItem> Stack)
        {
            var gets = new LinkedList<string>();
            foreach (var item in Stack.Reverse())
            {
                if (item.RelativeFilePath.IsNotBlank())
                {
                    // Reversing before each AddFirst keeps the segments in their original order at
                    // the front of the list.
                    foreach (var part in SanitizePath(item.RelativeFilePath).SplitPath(StringSplitOptions.RemoveEmptyEntries).ToList().Skip(2).ToLinkedList().Reverse())
                        gets.AddFirst(part);
                    break;
                }
                else
                    gets.AddFirst(item.Name);
            }
            return gets;
        }

        protected string GetRelativePath(LinkedList<DocumentItem> Stack)
        {
            var parts = GetRelativePathParts(Stack);
            return FolderNames.JoinFolderName(parts);
        }

        /// <summary>
        /// The replacement is case-insensitive and only matches "/files/" with a slash on both
        /// sides, so a path that begins "files/" without a leading slash is unchanged.
        /// </summary>
        protected static string SanitizePath(string Input)
        {
            return Input.Replace(@"/files/", @"/conversion_files/", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Works like GetRelativePathParts over the stack with the item appended, but drops only
        /// the first segment and prefixes the delta root folder name. Example: a file whose own
        /// RelativeFilePath is "r/files/s/f.pdf" becomes conversion_files, s, f.pdf under the delta
        /// root, and its ancestors are never consulted.
        /// </summary>
        protected string GetContentPath(DocumentItem Input, LinkedList<DocumentItem> OriginalStack)
        {
            var stack = OriginalStack.ToLinkedList();
            stack.AddLast(Input);

            var parts = new LinkedList<string>();
            foreach (var item in stack.Reverse())
            {
                if (item.RelativeFilePath.IsNotBlank())
                {
                    foreach (var part in SanitizePath(item.RelativeFilePath).SplitPath(StringSplitOptions.RemoveEmptyEntries).ToList().Skip(1).ToLinkedList().Reverse())
                        parts.AddFirst(part);
                    break;
                }
                else
                    parts.AddFirst(item.Name);
            }
            // Added last so that it comes before every other part, making all content paths start
            // with the delta root folder.
            parts.AddFirst(SourceTypes.DocumentDelta.Parts.DeltaRootFolderName);

            return Include_DocumentContent_RootPath.JoinPath(parts);
        }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentItem Input, QueryExtractorInputContext InputContext)
        {
            switch (Input.Type)
            {
                case DocumentItemType.Folder:
                {
                    // For a folder the stack ends with the folder itself, so its relative path
                    // covers its own name or its own RelativeFilePath.
                    var stack = GetFolderStack(Input.Id);
                    var relativePath = GetRelativePath(stack);

                    yield return new DocumentFolder
                    {
                        CheckedOut = default,
                        CheckInComments = default,
                        CheckedOutBy = default,
                        ContentPath = default,
                        File = default,
                        HasFile = false,
                        Comments = default,
                        Text = default,
                        CreatedOn = Input.CreatedOnTimestampUtc,
                        CreatedBy = Input.CreatedByString,
                        ModifiedOn = Input.ModifiedOnTimestampUtc,
                        ModifiedBy = Input.ModifiedByString,
                        Locked = Input.IsLocked,
                        LockedBy = Input.LockedByString,
                        LockedOn = Input.LockedOnTimestampUtc,
                        Moniker = Input.Moniker,
                        Name = Input.Name,
                        Type = DocumentType.Folder,
                        Version = default,
                        AddedBy = default,
                        AddedOn = default,
                        Path = relativePath,
                    };

                    break;
                }
                case DocumentItemType.Link:
                case DocumentItemType.CheckInFile:
                case DocumentItemType.CheckOutFile:
                case DocumentItemType.File:
                {
                    // For a file-like item the stack holds only the ancestor folders, and
                    // GetContentPath appends the item itself.
                    var stack = GetFolderStack(Input.Id);
                    var contentPath = GetContentPath(Input, stack);
                    // Unlike the content path, this uses RelativeFilePath as stored, without the
                    // /files/ replacement or any segment skipping.
                    var relativePath = Input.RelativeFilePath;

                    // The content path is already computed at this point, but an item without a
                    // File record yields nothing.
                    if (Input.File == null)
                        break;

                    yield return new DocumentBlob
                    {
                        CheckedOut = default,
                        CheckInComments = default,
                        CheckedOutBy = default,
                        ContentPath = contentPath,
                        File = new Data.Tabular.File.InitializationRecord
                        {
                            CreatedOn = Input.File.CreatedOnTimestampUtc,
                            LastModifiedOn = Input.File.LastWriteTimestampUtc,
                            ReadOnly = default,
                            Name = Input.Name,
                            Length = Input.File.Length,
                            Path = relativePath,
                        },
                        HasFile = false,
                        Comments = default,
                        Text = default,
                        CreatedOn = Input.CreatedOnTimestampUtc,
                        CreatedBy = Input.CreatedByString,
                        ModifiedOn = Input.ModifiedOnTimestampUtc,
                        ModifiedBy = Input.ModifiedByString,
                        Locked = Input.IsLocked,
                        LockedBy = Input.LockedByString,
                        LockedOn = Input.LockedOnTimestampUtc,
                        Moniker = Input.Moniker,
                        Name = Input.Name,
                        Type = DocumentType.File,
                        Version = default,
                        AddedBy = default,
                        AddedOn = default,
                        Path = relativePath,
                    };

                    break;
                }
                // Unknown and unrecognized types produce no record.
                case DocumentItemType.Unknown:
                default: break;
            }

            yield break;
        }

        protected override IAsyncEnumerable<DocumentItem> GetItemsAsync(CancellationToken Token)
        {
            // Items come directly from enumerating the cache.
            return Cache;
        }
    }
}
