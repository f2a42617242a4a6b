/*
 * Code-behind for a WPF user control kept out of the designer toolbox; its constructor loads the
 * content defined in XAML.
 */
using System.ComponentModel;
using System.Windows.Controls;

namespace UniversalMigrator.Extract.NetDocuments.Wpf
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
