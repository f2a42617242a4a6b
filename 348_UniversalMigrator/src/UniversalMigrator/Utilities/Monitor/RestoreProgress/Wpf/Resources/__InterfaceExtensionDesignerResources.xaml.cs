using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace UniversalMigrator.Utilities.Monitor.RestoreProgress.Wpf.Resources;

public partial class __InterfaceExtensionDesignerResources : ResourceDictionary
{
}
