/*
 * A change-notifying model for the Restore Progress app that turns its inputs into engine options.
 */
using Framework;
using PostSharp.Patterns.Model;
using UniversalMigrator.Engine;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Utilities.Monitor.RestoreProgress.Wpf;

/// <summary>
/// Defines the main input interface for data validation
/// and model interaction.
/// </summary>
[NotifyPropertyChanged]
public class MigrationEngineModel : InjectorDataModel
{

    protected override string AppName => "Restore Progress";

    public MigrationEngineOptions ToOptions()
    {
        // Each call builds a new options object: the license engine is passed as stored, and the
        // other three values come from calls on the model.
        return new MigrationEngineOptions()
        {
            License_Engine = this.License_Engine,
            Include_OutputLog_CachePath = this.IInclude_OutputLog_CachePath(),
            Project_Create = this.IProject_Create(),
            Project_Database = this.IProject_Database()
        };
    }

}
