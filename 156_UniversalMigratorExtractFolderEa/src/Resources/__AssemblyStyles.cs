namespace UniversalMigrator.Extract.Folder.Easy.Wpf.Resources
{
    using System.Windows;
    using System.Windows.Markup;
    using Framework;
    
    
    /// <summary>
    /// Resource dictionary for the assembly styles.
    /// </summary>
    public class __AssemblyStyles : ResourceDictionary
    {
    }
}
