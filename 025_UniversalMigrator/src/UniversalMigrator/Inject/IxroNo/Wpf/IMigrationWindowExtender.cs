/*
 * Describes a window extension as a placement plus a factory for its control.
 */
namespace UniversalMigrator.Inject.IxroNo.Wpf;

using System.Windows.Controls;
using UniversalMigrator.Common.IxroNo.Wpf;

public interface IMigrationWindowExtender
{
    MigrationWindowExtenderLocation Location { get; }
    /// <summary>
    /// Called with the extender arguments to build the WPF control placed at Location.
    /// </summary>
    Func<MigrationWindowExtenderArgs, Control> Constructor { get; }
}
