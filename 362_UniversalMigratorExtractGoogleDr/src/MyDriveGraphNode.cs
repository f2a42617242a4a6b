/*
 * Folder node with no data beyond its base class; PostSharp adds property change notification.
 */
using PostSharp.Patterns.Model;
using UniversalMigrator.Connectivity.Google;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.GoogleDrive.Wpf;

[NotifyPropertyChanged]
public class MyDriveGraphNode : GraphFolder;
