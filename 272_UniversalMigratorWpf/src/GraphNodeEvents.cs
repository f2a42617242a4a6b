/*
 * Holds the property-change handler and child loader that the node extensions wire into graph
 * nodes.
 */
using System.ComponentModel;

namespace UniversalMigrator.Wpf;

public record GraphNodeEvents : DisplayRecord
{
    public required PropertyChangedEventHandler GraphNode_PropertyChanged { get; init; }
    public required Func<GraphFolder, Task<List<GraphNodeBase>>> GraphNode_GetChildrenAsync { get; init; }
}
