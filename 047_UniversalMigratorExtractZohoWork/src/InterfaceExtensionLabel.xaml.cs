/*
 * WPF label code-behind whose constructor loads its XAML; hidden from the designer and toolbox.
 */
using System.ComponentModel;

namespace UniversalMigrator.Extract.Zoho.WorkDrive.Wpf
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
