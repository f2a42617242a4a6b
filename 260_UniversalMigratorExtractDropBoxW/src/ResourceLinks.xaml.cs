/*
 * Code-behind for a user control hidden from the toolbox and designer; construction only loads its
 * XAML.
 */
using System.Collections.Immutable;
using System.Windows;
using System.Windows.Controls;

namespace UniversalMigrator.Extract.DropBox.Wpf
{
	[System.ComponentModel.ToolboxItem(false)]
	[System.ComponentModel.DesignTimeVisible(false)]
	public partial class ResourceLinks : UserControl
	{
		public ResourceLinks()
		{
			InitializeComponent();
		}
	}
}
