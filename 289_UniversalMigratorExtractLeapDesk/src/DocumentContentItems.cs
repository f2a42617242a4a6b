/*
 * Flattens a matter's folder tree into a list of folder and document items. It walks the tree
 * depth-first, giving each item the path of folders above it, and then returns the folder items
 * first, followed by the document items.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

using Folder = UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter.Folder;

internal static class DocumentContentItems
{
    public static List<DocumentContentItem> List(Sync Matter)
    {
        List<DocumentContentItem> source = DocumentContentFolderTrees.Create(Matter).Traverse(Matter).ToList();
        // DistinctBy keeps the first occurrence in walk order, so a folder that repeats its GUID
        // keeps its shallowest, earliest path.
        List<DocumentContentFolderItem> documentContentFolderItems = [.. source
            .OfType<DocumentContentFolderItem>()
            .DistinctBy(_ => _.Folder.GUID)];
        List<DocumentContentDocumentItem> documentContentDocumentItems = [.. source
            .OfType<DocumentContentDocumentItem>()
            .DistinctBy(_ => _.Document.RecordId)];
        return [.. documentContentFolderItems, .. documentContentDocumentItems];
    }

    private static IEnumerable<DocumentContentItem> Traverse(this DocumentContentFolderTree Tree, Sync Matter)
    {
        return Tree.Traverse(Matter, ImmutableList.Create<Folder>());
    }

    /// <summary>
    /// Pre-order walk. For a root holding document D and folder A, where A holds document E, it
    /// yields D with path [], then A with path [A], then E with path [A].
    /// </summary>
    private static IEnumerable<DocumentContentItem> Traverse(this DocumentContentFolderTree Tree, Sync Matter, ImmutableList<Folder> Path)
    {
        ImmutableList<Folder> ChildPath = Path;
        Folder? folder;
        if ((folder = Tree.Folder) != null)
        {
            // ImmutableList.Add returns a new list, so sibling branches keep the parent path
            // unchanged.
            ChildPath = ChildPath.Add(folder);
            yield return new DocumentContentFolderItem
            {
                Matter = Matter,
                FullPath = ChildPath,
                Folder = folder
            };
        }
        foreach (Document childDocument in Tree.ChildDocuments)
        {
            yield return new DocumentContentDocumentItem
            {
                Matter = Matter,
                FullPath = ChildPath,
                Document = childDocument
            };
        }
        foreach (DocumentContentFolderTree childFolder in Tree.ChildFolders)
        {
            // Items are yielded lazily. The nesting of these iterators grows with the depth of the
            // folders.
            foreach (DocumentContentItem item in childFolder.Traverse(Matter, ChildPath))
            {
                yield return item;
            }
        }
    }
}
