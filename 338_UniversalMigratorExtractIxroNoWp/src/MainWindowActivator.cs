/*
 * Delegate type returning the main window, given a model customizer and window extenders.
 */
using System;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.IxroNo.Wpf
{
    public delegate MainWindow MainWindowActivator(Action<MainWindowModel> Customizer, IEnumerable<IMigrationWindowExtender> Extenders);
}
