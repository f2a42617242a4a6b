/*
 * One node of a matter's folder tree, holding its folder, its subfolder nodes and the documents
 * filed directly inside it, so that the tree can later be walked into flat items.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

using Folder = UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter.Folder;

internal record DocumentContentFolderTree : DisplayRecord
{
    /// <summary>
    /// Null only at the root node, whose documents are those that no folder references.
    /// </summary>
    public required Folder? Folder { get; init; }

    public required ImmutableList<DocumentContentFolderTree> ChildFolders { get; init; }

    public required ImmutableList<Document> ChildDocuments { get; init; }


    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // At the root the display adds null, because there is no folder name to show.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(Folder?.Name);
    }
}
