/*
 * Header label kept out of the designer and toolbox; its constructor only loads its XAML.
 */
using System.ComponentModel;

namespace UniversalMigrator.Extract.PeltaVik.Wpf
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
