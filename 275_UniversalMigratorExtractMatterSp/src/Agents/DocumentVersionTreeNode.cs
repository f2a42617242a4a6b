/*
 * Tree node that wraps one legacy document version along with its child versions and a computed
 * DisplayOrder; its debugger display shows the version's own display followed by that order.
 */
using UniversalMigrator.Extract.MatterSphere.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Agents;

internal class DocumentVersionTreeNode : DisplayClass
{
    public required DocumentFileVersion Version { get; init; }
    public long DisplayOrder { get; set; }
    public List<DocumentVersionTreeNode> Children { get; } = [];

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Inherit(Version)
            .Postfix.AddExpression(DisplayOrder, nameof(DisplayOrder));
    }
}
