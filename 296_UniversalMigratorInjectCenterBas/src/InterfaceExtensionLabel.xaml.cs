/*
 * Label control, hidden from design tools, whose constructor only loads its XAML content.
 */
using System.ComponentModel;

namespace UniversalMigrator.Inject.CenterBase.Wpf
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
