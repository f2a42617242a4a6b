using System.Windows.Controls;

namespace UniversalMigrator.Wpf;

/// <summary>
/// Builds a module's control for the main window from the context the window hands over.
/// </summary>
public delegate T CreateMainWindowExtender<out T>(MainWindowExtenderContext Context) where T : Control;
