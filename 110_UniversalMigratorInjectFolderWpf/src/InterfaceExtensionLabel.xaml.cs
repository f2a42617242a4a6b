/*
 * Code-behind that loads this element's XAML in its constructor and keeps the element out of the
 * toolbox and designer.
 */
using System.ComponentModel;

namespace UniversalMigrator.Inject.Folder.Wpf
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
