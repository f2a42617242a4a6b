/*
 * A property-change-notifying data model for the Backup Progress tool that turns its settings into
 * MigrationEngineOptions for the host to run.
 */
namespace UniversalMigrator.Utilities.Monitor.BackupProgress.Wpf;

using PostSharp.Patterns.Model;
using Microsoft.Win32;
using System;
using UniversalMigrator.Engine;
using UniversalMigrator.Wpf;

/// <summary>
/// Defines the <see cref="MigrationEngineModel" />
/// </summary>
[NotifyPropertyChanged]
public class MigrationEngineModel : UniversalMigrator.Wpf.InjectorDataModel
{
    /// <summary>
    /// Supplies the base model with this tool's name.
    /// </summary>
    protected override string AppName => "Backup Progress";


    /// <summary>
    /// The ToOptions
    /// </summary>
    /// <returns>The <see cref="MigrationEngineOptions"/></returns>
    public MigrationEngineOptions ToOptions()
    {
        // Each call builds a new options object, so a later change to the model does not alter
        // options already handed to the engine.
        MigrationEngineOptions result = new MigrationEngineOptions()
        {
        /* Setup */
        License_Engine = License_Engine,
        Include_OutputLog_CachePath = this.IInclude_OutputLog_CachePath(),
        Project_Create = this.IProject_Create(),
        Project_Database = this.IProject_Database(),
        };
        return result;
    }
}
