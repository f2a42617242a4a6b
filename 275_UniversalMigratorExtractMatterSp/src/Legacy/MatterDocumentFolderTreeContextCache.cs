/*
 * Turns each stored matter folder tree into one context per folder, keyed by matter and folder ID.
 * For every tree, its XML is deserialized and the nodes are walked depth first from a blank root
 * context. Each step adds the node, its matched picklist item and a display name to stacks
 * inherited from its parent.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using UniversalMigrator.Extract.MatterSphere.Legacy.Xml;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

/// <summary>
/// A persistent dictionary of <see cref="MatterDocumentFolderTreeContext"/> selectable by an ID.
/// </summary>
class MatterDocumentFolderTreeContextCache
    : AsyncDictionary<(Int64 MatterId, Guid FolderId), MatterDocumentFolderTreeContext>
{
    public required MatterDocumentFolderTreeCache Cache { protected get; init; }
    public required PicklistItemLookup_ByTypeByCodeByCulture Picklists { protected get; init; }

    /// <summary>
    /// Keying on the pair keeps the same folder ID under two matters as separate entries.
    /// </summary>
    protected override (Int64 MatterId, Guid FolderId) GetId(MatterDocumentFolderTreeContext Input)
        => (Input.MatterId, Input.FolderId);

    protected override async IAsyncEnumerable<MatterDocumentFolderTreeContext> GetValuesAsync()
    {
        foreach (var Tree in Cache.Values)
        {
            IEnumerable<FolderNodeXml>? RootNodes = null;

            // If deserialization fails or the XML has no root, RootNodes stays null and that
            // matter yields no contexts.
            try
            {
                var Serializer = new XmlSerializer(typeof(FolderTreeXml));
                using var Reader = new StringReader(Tree.TreeXml);
                using var XmlReader = System.Xml.XmlReader.Create(Reader);
                RootNodes = (Serializer.Deserialize(XmlReader) as FolderTreeXml)?.Root?.Children;
            }
            catch (Exception Exception) { Exception.Ignore(); }

            // The root context is never yielded. It only seeds the stacks, so a top-level folder's
            // stacks hold exactly one entry.
            var RootContext = new MatterDocumentFolderTreeContext
            {
                FolderId = default,
                MatterId = Tree.MatterId,
                NodeStack = ImmutableArray<FolderNodeXml>.Empty,
                PicklistStack = ImmutableArray<PicklistItem>.Empty,
                FolderStack = ImmutableArray<String>.Empty
            };

            // DistinctBy keeps the first context per folder ID within a matter. Because the walk
            // is pre-order, that is the shallowest, earliest occurrence.
            var Descendants = RootNodes.EmptyIfNull()
                .SelectMany(x => GetChildren(RootContext, x))
                .DistinctBy(x => x.FolderId)
                .ToList();

            foreach (var Descendant in Descendants)
                yield return Descendant;
        }
    }

    IEnumerable<MatterDocumentFolderTreeContext> GetChildren(
        MatterDocumentFolderTreeContext Context,
        FolderNodeXml Input)
    {
        var FolderId = Input.FolderId.Parse().AsGuid().GetValue();
        var Picklist = Picklists.GetByIds(PicklistItemTypes.MatterFolder, Input.FolderReferenceCode.Coalesce())
            .FirstOrDefault();
        // The picklist subject comes first in the candidate list, so it is used when present;
        // otherwise the raw reference code is.
        var FolderName = new String?[] { Picklist?.Subject, Input.FolderReferenceCode }
            .WhereIsNotBlank()
            .Coalesce();
        // Each level appends one entry to every stack, so a grandchild of a root node carries
        // three entries in each.
        var NewContext = Context with
        {
            FolderId = FolderId,
            NodeStack = Context.NodeStack.Add(Input),
            PicklistStack = Context.PicklistStack.Add(Picklist),
            FolderStack = Context.FolderStack.Add(FolderName)
        };

        yield return NewContext;

        var Children = Input.Children.EmptyIfNull()
            .SelectMany(x => GetChildren(NewContext, x));

        foreach (var Child in Children)
            yield return Child;
    }
}
