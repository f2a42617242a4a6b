namespace UniversalMigrator.Utilities.Monitor.RestoreProgress.Wpf.Resources;
using System.Windows;

public partial class __AssemblyResources : ResourceDictionary
{
}
