/*
 * Models a tree node with subject text, a parent link, an observable child collection, and
 * expanded and loaded flags, raising change notifications through PostSharp.
 */
using System.Collections.ObjectModel;
using PostSharp.Patterns.Model;

namespace UniversalMigrator.Wpf
{
	[NotifyPropertyChanged]
	public class GraphNodeBase : DisplayClass
	{
		public string Subject { get; set; }
		public GraphNodeBase? Parent { get; set; }
		public ObservableCollection<GraphNodeBase> Children { get; } = new();
		public bool IsExpanded { get; set; } = false;
		public bool IsLoaded { get; set; } = false;
	}
}
