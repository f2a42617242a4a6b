/*
 * Code-behind of a header label that is kept off the toolbox; its constructor only loads the XAML.
 */
using System.ComponentModel;

namespace UniversalMigrator.Extract.Seltalio.Wpf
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
