/*
 * Wraps a Graph folder's DriveItem and its Drive in a GraphFolder node.
 */
using GraphFolder = UniversalMigrator.Wpf.GraphFolder;

using System.Windows;
using System.Windows.Controls;
using Framework.Windows.Wpf;

using Microsoft.Graph.Models;

using UniversalMigrator.Connectivity.Graph;

namespace UniversalMigrator.Extract.Graph.Wpf
{
	/// <summary>
	/// The PostSharp aspect raises change notifications when Value or Drive is assigned.
	/// </summary>
	[PostSharp.Patterns.Model.NotifyPropertyChanged]
	public class FolderGraphNode : GraphFolder
	{
		/// <summary>
		/// Being required, both properties must be set in the object initializer that creates a
		/// node.
		/// </summary>
		public required Microsoft.Graph.Models.DriveItem Value { get; set; }

		public required Microsoft.Graph.Models.Drive Drive { get; set; }
    }
}
