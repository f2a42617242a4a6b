/*
 * S3 tab label code-behind: construction only loads its XAML, and the attributes hide it from
 * designers.
 */
using System.ComponentModel;

namespace UniversalMigrator.Extract.AmazonS3.Wpf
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
