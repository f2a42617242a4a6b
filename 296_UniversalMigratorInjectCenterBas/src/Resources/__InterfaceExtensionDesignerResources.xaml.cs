/*
 * Code-behind half of the designer resources XAML class, with an empty constructor.
 */
namespace UniversalMigrator.Inject.CenterBase.Wpf.Resources
{
    public partial class __InterfaceExtensionDesignerResources
    {
        public __InterfaceExtensionDesignerResources()
        {
        }

    }
}
