/*
 * Code-behind of a XAML label control, kept out of the designer toolbox and built only from its
 * markup.
 */
using System.ComponentModel;

namespace UniversalMigrator.Extract.Worldox.Wpf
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
