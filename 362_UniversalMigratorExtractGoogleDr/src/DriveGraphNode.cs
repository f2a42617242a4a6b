/*
 * Folder node for one drive; its required Value must be supplied when the node is created.
 */
using PostSharp.Patterns.Model;
using UniversalMigrator.Connectivity.Google;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.GoogleDrive.Wpf;

[NotifyPropertyChanged]
public class DriveGraphNode : GraphFolder
{
    public required DriveJson Value { get; set; }
}
