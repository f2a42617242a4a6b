/*
 * Turns a document folder into chains of its ancestor folders, each carrying the ParentId values
 * AllRoots records along the way, and renders a chain as a path. GetDocumentFolderContext seeds
 * single-folder contexts, and ExpandDocumentFolderContext prepends parents breadth-first until
 * none remain. GetBestDocumentFolderContext keeps the deepest chain, and GetFolderPath joins its
 * folder names.
 */
using UniversalMigrator.Extract.Jalravel.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    internal class DocumentFolderResolver : AsyncInitializer
    {
        public required DocumentFolderCache AllFolders { protected get; init; }

        public required IdContainingDocumentFolderCache_ByDocumentFolderId AllRoots { protected get; init; }

        public required DocumentFolderContainingDocumentFolderCache_ByChild AllParents { protected get; init; }

        /// <summary>
        /// OrderByDescending is stable, so among equally deep chains the first one produced wins; a
        /// folder missing from AllFolders seeds nothing and gives null.
        /// </summary>
        public DocumentFolderContext? GetBestDocumentFolderContext(long? DocumentFolderId)
        {
            List<DocumentFolderContext> Group = GetDocumentFolderContext(DocumentFolderId).ToList();

            return ExpandDocumentFolderContext(Group)
                         .ToList()
                         .OrderByDescending(x => x.FolderStack.Length)
                         .FirstOrDefault();
        }

        /// <summary>
        /// Creates a <seealso cref="DocumentFolderContext"/> instance with the <seealso cref="DocumentFolder"/> object with the <paramref name="DocumentFolderId"/> value.
        /// <br/><br/>
        /// <i>The result may be empty.</i>
        /// </summary>
        public IEnumerable<DocumentFolderContext> GetDocumentFolderContext(long? DocumentFolderId)
        {
            // Each ParentId in AllRoots gives its own context; with none, a single null entry
            // still gives the folder one context.
            List<long?> ParentIds = [.. AllRoots
                                       .ByIds[DocumentFolderId]
                                       .Select(x => x.ParentId)];

            if (ParentIds.IsEmpty())
            {
                ParentIds.Add(null);
            }

            // A folder missing from AllFolders yields nothing; as an iterator, this method runs
            // only when its result is enumerated.
            DocumentFolder? Folder = AllFolders.ById.TryGetValue(DocumentFolderId, null);

            if (Folder is not null)
            {
                foreach (long? ParentId in ParentIds)
                {
                    DocumentFolderContext Result = new()
                    {
                        Folder = Folder,
                        RootFolder = Folder,
                        BestObjectId = ParentId,
                        RootObjectId = ParentId,
                        FolderStack = [Folder],
                        ObjectIdStack = [ParentId]
                    };

                    yield return Result;
                }
            }
        }

        /// <summary>
        /// Only chains that cannot grow further are yielded. Example: folder 5 under 3 under 1 goes
        /// [5], then [3,5], then yields [1,3,5].
        /// </summary>
        public IEnumerable<DocumentFolderContext> ExpandDocumentFolderContext(IEnumerable<DocumentFolderContext> Group)
        {
            Queue<DocumentFolderContext> Queue = Group.ToQueue();

            while (true)
            {
                // An empty queue ends the expansion.
                DocumentFolderContext? Input = Queue.GetConsumingEnumerableFirst().FirstOrDefault();

                if (Input is null)
                {
                    yield break;
                }

                // Skipping parents already in the chain stops cycles: with 5 under 3 and 3 under
                // 5, the chain [3,5] finds no new parent and is yielded.
                List<DocumentFolderContext> Results = [.. AllParents
                                                          .ByIds
                                                          .TryGetValue(Input.RootFolder.Id)
                                                          .Where(x => !Input.FolderStack.Select(x => x.Id).Contains(x.ParentFolderId))
                                                          .SelectMany(x => GetDocumentFolderContext(x.ParentFolderId))];

                if (Results.IsEmpty())
                {
                    yield return Input;
                    continue;
                }

                // Each parent chain gives a new item rooted at that parent, with both stacks
                // prepended; Folder stays the starting folder, and BestObjectId keeps the nearest
                // non-null id.
                foreach (DocumentFolderContext Result in Results)
                {
                    // Create a new DocumentFolderContext instance for every additional Result

                    DocumentFolderContext NewItem = new()
                    {
                        Folder = Input.Folder,
                        RootFolder = Result.RootFolder,
                        RootObjectId = Result.RootObjectId,
                        BestObjectId = Input.BestObjectId ?? Result.BestObjectId,
                        FolderStack = [Result.RootFolder, .. Input.FolderStack],
                        ObjectIdStack = [Result.RootObjectId, .. Input.ObjectIdStack]
                    };

                    Queue.Enqueue(NewItem);
                }
            }
        }

        /// <summary>
        /// FolderStack runs from the top folder down, so [Root, Sub, Leaf] joins in that order; a
        /// null context gives the orphaned folder name.
        /// </summary>
        public string GetFolderPath(DocumentFolderContext? Input)
        {
            string Result = FolderNames.EmptyFolderName;

            if (Input is not null)
            {
                Result = FolderNames.JoinFolderName(Input.FolderStack.Select(x => x.Name));
            }
            else
            {
                Result = FolderNames.OrphanedFolderName;
            }

            return Result;
        }
    }
}
