/*
 * Signature for building a MainWindow from a model customizer and window extenders.
 */
namespace UniversalMigrator.Inject.IxroNo.Wpf;

public delegate MainWindow MainWindowActivator(Action<MainWindowModel> Customizer, IEnumerable<IMigrationWindowExtender> Extenders);
