using System.Windows;

namespace UniversalMigrator.Extract.LegalServer.Wpf.Resources
{
  public partial class __InterfaceExtensionDesignerResources : ResourceDictionary { }
  public partial class __MigrationEngineHostResources : ResourceDictionary { }
}
