namespace UniversalMigrator.Utilities.Monitor.BackupProgress.Wpf.Resources;

/// <summary>
/// Hosts resources used for the backup progress WPF extension.
/// </summary>
public partial class __InterfaceExtensionDesignerResources
{
}
