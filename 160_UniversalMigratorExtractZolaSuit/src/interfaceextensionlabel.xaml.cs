/*
 * User control for a tab header; its code only loads the XAML layout.
 */
using System.ComponentModel;
using System.Windows.Controls;

namespace UniversalMigrator.Extract.ZolaSuite.Wpf
{
	[DesignTimeVisible(false), ToolboxItem(false)]
	public partial class InterfaceExtensionLabel : UserControl
	{
		public InterfaceExtensionLabel()
		{
			InitializeComponent();
		}
	}
}
