namespace UniversalMigrator.Extract.LinkedIn.Wpf.Resources
{
    using System.Windows;


    /// <summary>
    /// __InterfaceExtensionDesignerResources
    /// </summary>
    public partial class __InterfaceExtensionDesignerResources : ResourceDictionary
    {
    }
}
