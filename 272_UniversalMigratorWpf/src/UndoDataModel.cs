/*
 * Defines an undo model that inherits MigrationDataModel without adding members.
 */
using PostSharp.Patterns.Model;

namespace UniversalMigrator.Wpf;

/// <summary>
/// PostSharp weaves in property-change notification at build time.
/// </summary>
[NotifyPropertyChanged]
public class UndoDataModel : MigrationDataModel
{
}
