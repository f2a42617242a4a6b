/*
 * Graph folder node that raises property-change notifications and adds no members, unlike
 * FolderGraphNode.
 */
namespace UniversalMigrator.Extract.GoogleDrive.Wpf
{
	using PostSharp.Patterns.Model;

	using UniversalMigrator.Connectivity.Google;
	using UniversalMigrator.Wpf;

	[NotifyPropertyChanged]
	public class SharesGraphNode : GraphFolder
	{
	}
}
