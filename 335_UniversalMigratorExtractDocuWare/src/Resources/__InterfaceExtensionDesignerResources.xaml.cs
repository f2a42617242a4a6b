namespace UniversalMigrator.Extract.DocuWare.Wpf.Resources
{
    public partial class __InterfaceExtensionDesignerResources
    {
    }
}
