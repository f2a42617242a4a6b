using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace EvleNix.Utilities.Monitor.RestoreProgress.Wpf.Resources;

public partial class __MigrationEngineHostResources : ResourceDictionary
{
}
