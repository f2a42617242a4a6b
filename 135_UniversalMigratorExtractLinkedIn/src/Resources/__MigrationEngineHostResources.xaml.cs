namespace UniversalMigrator.Extract.LinkedIn.Wpf.Resources
{
    using System.Windows;


    /// <summary>
    /// __MigrationEngineHostResources
    /// </summary>
    public partial class __MigrationEngineHostResources : ResourceDictionary
    {
    }
}
