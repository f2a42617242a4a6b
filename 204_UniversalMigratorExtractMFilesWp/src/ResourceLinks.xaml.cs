/*
 * WPF user control built from its XAML markup, kept out of the designer toolbox.
 */
using System.ComponentModel;
using System.Windows.Controls;

namespace UniversalMigrator.Extract.MFiles.Wpf
{
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public partial class ResourceLinks : UserControl
    {
        public ResourceLinks()
        {
            InitializeComponent();
        }
    }
}
