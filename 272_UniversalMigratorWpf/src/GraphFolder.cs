/*
 * Defines two graph node types whose property changes raise notifications; folders also expose
 * loading and error nodes.
 */
using PostSharp.Patterns.Model;

namespace UniversalMigrator.Wpf
{
  [NotifyPropertyChanged]
  public class GraphFolder : GraphNodeBase
  {
    public LoadingGraphNode Loading { get; }
    public ErrorGraphNode Error { get; }
  }

  [NotifyPropertyChanged]
  public class GraphNode : GraphNodeBase
  {
  }
}
