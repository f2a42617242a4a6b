using System;
using System.Collections.ObjectModel;
using PostSharp.Extensions;
using UniversalMigrator.Storage;

#pragma warning disable CS0108

namespace UniversalMigrator.Wpf;

public partial class MigrationDataModel {
    /// <summary>
    /// Filled once from every DatabaseConnectionType value, so a new enum member shows up as a
    /// choice without further changes.
    /// </summary>
    public ObservableCollection<DatabaseConnectionType> Project_ConnectionType_Options { get; private set; } = new (Enum.GetValues<DatabaseConnectionType>());

    public bool Project_ConnectionType_IsSqlServer { get; set; }
    public bool Project_ConnectionType_IsSqlite { get; set; }

    public string Project_ConnectionString { get; }

    /// <summary>
    /// IgnoreValues(null) marks null as a value to ignore for this property; the Sqlite string
    /// below carries the same mark.
    /// </summary>
    [IgnoreValues(null)]
    public string Project_ConnectionString_SqlServer { get; set; }
    public ObservableCollection<string> Project_ConnectionString_SqlServer_Options { get; private set; } = new ();

    [IgnoreValues(null)]
    public string Project_ConnectionString_Sqlite { get; set; }
    public ObservableCollection<string> Project_ConnectionString_Sqlite_Options { get; private set; } = new ();

    public string Target_ConnectionString { get; set; }

    public string Target_Path { get; set; }

    public string Target_Path_Template { get; set; } = ".\\{fileName}.xlsx";
    /// <summary>
    /// The first option equals the default template, so the starting value is already one of the
    /// listed choices.
    /// </summary>
    public ObservableCollection<string> Target_Path_Template_Options { get; } = new () { ".\\{fileName}.xlsx", ".\\{basePath}\\xlsx\\{path}" };

    public string Authorization_User { get; set; }

    public string Authorization_Password { get; set; }
}
