using PostSharp.Patterns.Model;

namespace UniversalMigrator.Wpf;

/// <summary>
/// The placeholder a folder shows while its children load.
/// </summary>
[NotifyPropertyChanged]
public class LoadingGraphNode : GraphNode
{
}
