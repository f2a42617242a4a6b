using System.Windows;

namespace UniversalMigrator.Extract.Dynamics.Wpf.Resources;

public partial class __MigrationEngineHostResources : ResourceDictionary
{

}
