/*
 * Builds a folder tree from a matter's sync data by matching each folder's document references
 * against the documents listed in that data. A dictionary keyed by record id is shared across the
 * whole recursion, and each match removes its entry, so a document is placed under at most one
 * folder. Whatever remains after every folder has been visited becomes the root's own documents.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

using Folder = UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter.Folder;

internal static class DocumentContentFolderTrees
{
    /// <summary>
    /// A null Sync, or one with no documents or folders, still yields a root with no folders and no
    /// documents.
    /// </summary>
    public static DocumentContentFolderTree? Create(Sync? Data)
    {
        return Create(Data?.Documents?.Document, Data?.Folders?.Folder);
    }

    private static DocumentContentFolderTree Create(IEnumerable<Document>? PotentialDocuments, IEnumerable<Folder>? PotentialFolders)
    {
        // Only the first document for each RecordId is kept (as the listing later keeps only one per
        // RecordId); every document without an id shares the "" key.
        Dictionary<string, Document> documents = PotentialDocuments.EmptyIfNull().DistinctBy(x => x.RecordId ?? "").ToDictionary(x => x.RecordId ?? "");
        ImmutableList<DocumentContentFolderTree> childFolders = PotentialFolders.EmptyIfNull()
            .ToList()
            .Select(x => documents.Create(x))
            .ToImmutableList();
        ImmutableList<Document> childDocuments = documents.Values.ToImmutableList();
        return new DocumentContentFolderTree
        {
            Folder = null,
            ChildDocuments = childDocuments,
            ChildFolders = childFolders
        };
    }

    /// <summary>
    /// Recursive and depth-first. It changes the shared dictionary, so a document that an earlier
    /// folder has claimed is not found by a later one.
    /// </summary>
    private static DocumentContentFolderTree Create(this IDictionary<string, Document> Documents, Folder Folder)
    {
        List<Document> list = [];
        foreach (DocumentReference item in Folder.Documents.EmptyIfNull())
        {
            // A reference's GUID is looked up against the keys built from document RecordIds. A
            // missing GUID uses the "" key.
            string key = item.GUID ?? "";
            Document? document = Documents.TryGetValue(key, null);
            // The key is removed even when no document matched. Duplicate references to one
            // document therefore add it only once.
            Documents.Remove(key);
            if (document != null)
            {
                list.Add(document);
            }
        }
        List<DocumentContentFolderTree> list2 = [];
        foreach (Folder item2 in Folder.Folders.EmptyIfNull())
        {
            list2.Add(Documents.Create(item2));
        }
        return new DocumentContentFolderTree
        {
            Folder = Folder,
            ChildDocuments = ImmutableList.Create(list.ToArray()),
            ChildFolders = ImmutableList.Create(list2.ToArray())
        };
    }
}
