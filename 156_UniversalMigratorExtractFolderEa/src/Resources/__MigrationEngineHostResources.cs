namespace UniversalMigrator.Extract.Folder.Easy.Wpf.Resources
{
    using Framework;
    using System.Windows;
    
    
    /// <summary>
    /// Resource dictionary for the migration engine host.
    /// </summary>
    public class __MigrationEngineHostResources : ResourceDictionary
    {
    }
}
