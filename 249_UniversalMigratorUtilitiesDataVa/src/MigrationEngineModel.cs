/*
 * Holds data validation options with change notification and turns them into engine options.
 */
using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Utilities.DataValidation.Wpf;

/// <summary>
/// Editable option model for the data validation utility.
/// </summary>
[NotifyPropertyChanged]
public class MigrationEngineModel : InjectorDataModel
{
    protected override string AppName => "Data Validation";

    /// <summary>
    /// Builds a new options object on each call, copying License_Engine and reading the other three
    /// values through inherited methods.
    /// </summary>
    public MigrationEngineOptions ToOptions() => new()
    {
        License_Engine = License_Engine,
        Include_OutputLog_CachePath = IInclude_OutputLog_CachePath(),
        Project_Create = IProject_Create(),
        Project_Database = IProject_Database()
    };
}
