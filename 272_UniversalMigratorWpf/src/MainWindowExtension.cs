/*
 * Closes MainWindowUiExtension over MainWindow without adding members or overrides.
 */
using Framework.Windows.Wpf;

namespace UniversalMigrator.Wpf;

public class MainWindowExtension : MainWindowUiExtension<MainWindow> {}
