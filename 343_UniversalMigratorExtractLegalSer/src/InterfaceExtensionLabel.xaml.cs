/*
 * Code-behind of the LegalServer tab header label; its constructor only loads the XAML.
 */
using System.ComponentModel;

namespace UniversalMigrator.Extract.LegalServer.Wpf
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
