namespace UniversalMigrator.Utilities.Monitor.BackupProgress.Wpf.Resources;

/// <summary>
/// A resource dictionary hosting resources for the backup migration host.
/// </summary>
public partial class __MigrationEngineHostResources
{
}
