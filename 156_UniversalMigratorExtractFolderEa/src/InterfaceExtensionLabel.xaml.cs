/*
 * Code-behind for a designer-hidden WPF label; its constructor only loads the XAML content.
 */
using System.ComponentModel;

namespace UniversalMigrator.Extract.Folder.Easy.Wpf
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
