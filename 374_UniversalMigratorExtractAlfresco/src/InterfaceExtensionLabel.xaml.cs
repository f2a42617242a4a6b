/*
 * The tab's header control. All of its content comes from its XAML, loaded by InitializeComponent.
 */
using System.ComponentModel;
using System.Windows.Controls;

namespace UniversalMigrator.Extract.Alfresco.Wpf
{
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public partial class InterfaceExtensionLabel : UserControl
    {
        public InterfaceExtensionLabel()
        {
            InitializeComponent();
        }
    }
}
