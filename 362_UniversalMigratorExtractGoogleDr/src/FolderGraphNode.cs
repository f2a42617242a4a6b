/*
 * Folder node for the graph. It holds a drive entry and its drive, which must be set at creation,
 * and raises property-change notifications.
 */
using Framework;

namespace UniversalMigrator.Extract.GoogleDrive.Wpf
{
	using PostSharp.Patterns.Model;

	using UniversalMigrator.Connectivity.Google;
	using UniversalMigrator.Wpf;

	[NotifyPropertyChanged]
	public class FolderGraphNode : GraphFolder
	{
		public required DriveEntryJson Value { get; set; }
		public required DriveJson Drive { get; set; }
	}
}
