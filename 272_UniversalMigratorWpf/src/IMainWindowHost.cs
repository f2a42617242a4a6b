using System.Windows.Controls;

namespace UniversalMigrator.Wpf;

/// <summary>
/// The main window as the modules' controls see it (through <see cref="MainWindowExtenderContext.Host"/>).
/// </summary>
public interface IMainWindowHost
{
	/// <summary>
	/// Opens a tab with the given header and content; the resources are shown beside it while the tab
	/// is selected.
	/// </summary>
	void AddTab(Control Header, Control Content, IEnumerable<Control> Resources);
}
