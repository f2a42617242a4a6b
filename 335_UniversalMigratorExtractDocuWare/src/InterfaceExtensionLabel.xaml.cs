/*
 * Code-behind of the DocuWare tab header label; the constructor loads its XAML.
 */
using System.ComponentModel;

namespace UniversalMigrator.Extract.DocuWare.Wpf
{
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public partial class InterfaceExtensionLabel
    {
        public InterfaceExtensionLabel()
        {
            InitializeComponent();
        }
    }
}
