using System.Windows;

namespace UniversalMigrator.Utilities.DataValidation.Wpf.Resources;

public partial class __MigrationEngineHostResources : ResourceDictionary
{
}
