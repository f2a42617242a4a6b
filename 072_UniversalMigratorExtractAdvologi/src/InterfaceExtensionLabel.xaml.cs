/*
 * A label control that only loads its markup and is kept out of the designer's toolbox.
 */
using System.ComponentModel;

namespace UniversalMigrator.Extract.Advologix.Wpf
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
