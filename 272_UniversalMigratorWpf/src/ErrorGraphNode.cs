using PostSharp.Patterns.Model;

namespace UniversalMigrator.Wpf;

/// <summary>
/// The node a folder shows in place of its children when loading them failed.
/// </summary>
[NotifyPropertyChanged]
public class ErrorGraphNode : GraphNode
{
	/// <summary>
	/// Shows the failure's message as the node's text.
	/// </summary>
	public void LoadException(Exception Error)
	{
		Subject = Error.Message;
	}
}
