/*
 * User control whose code only loads its XAML layout; attributes keep it out of designer
 * toolboxes.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using UniversalMigrator.Extract.CenterBase;

namespace UniversalMigrator.Extract.CenterBase.Wpf
{
	[DesignTimeVisible(false), ToolboxItem(false)]
	public partial class ResourceLinks : UserControl
	{
		public ResourceLinks()
		{
			InitializeComponent();
		}
	}
}
