/*
 * Supplies the Box data model for the injector UI: it names the application, holds one login model
 * per instance and turns its current state into MigrationEngineOptions. ToOptions takes license,
 * project, data and include settings from the base class's I-prefixed helpers, and the API clients
 * from the login model, as they stand at the moment it is called.
 */
using global::PostSharp.Patterns.Model;
using global::PostSharp.Extensibility;
using global::System;
using global::System.Collections.Generic;
using global::System.Collections.Immutable;
using global::System.ComponentModel;
using global::System.ComponentModel.Design;
using global::System.Linq;
using global::System.Reflection;
using global::System.Runtime.CompilerServices;
using global::System.Windows;
using global::System.Xaml;
using global::Telerik.Windows.Controls;
using global::UniversalMigrator;
using global::UniversalMigrator.Agents;
using global::UniversalMigrator.Connectivity.Box;
using global::UniversalMigrator.Connectivity.Box.Wpf;
using global::UniversalMigrator.Engine;
using global::UniversalMigrator.Wpf;
namespace UniversalMigrator.Inject.Box.Wpf
{
  /// <summary>
  /// The PostSharp aspect raises PropertyChanged when this model's properties change, so WPF
  /// bindings stay current.
  /// </summary>
  [NotifyPropertyChanged]
  public class MigrationEngineModel : InjectorDataModel
  {
    private UniversalMigrator.Connectivity.Box.Wpf.LoginDataModel loginData = new();
    protected override string AppName
    {
      get
      {
        return "Box";
      }
    }
    /// <summary>
    /// Returns the same login instance on every read, since the field is set once at construction.
    /// </summary>
    public UniversalMigrator.Connectivity.Box.Wpf.LoginDataModel Authorization
    {
      get
      {
        return this.loginData;
      }
    }
    public MigrationEngineOptions ToOptions()
    {
      // ToImmutableArray copies the API client list, so later edits to the login model do not
      // alter the built options.
      MigrationEngineOptions options = new MigrationEngineOptions
      {
        License_Engine = this.License_Engine,
        Include_OutputLog_CachePath = this.IInclude_OutputLog_CachePath(),
        Project_Database = this.IProject_Database(),
        Project_Create = this.IProject_Create(),
        Authorization_ApiClients = new Authorization_ApiClients<ApiClient>
        {
          Enabled = true,
          Value = ((AuthenticationDataModel<ApiClient>) this.Authorization).Authorization_ApiClients.ToImmutableArray()
        },
        Data_Insert = this.IData_Insert(),
        Data_Update = this.IData_Update(),
        Include_UserCategory = this.IInclude_UserCategory(),
        Include_UserCategoryParticipatingUser = this.IInclude_UserCategoryParticipatingUser(),
        Include_User = this.IInclude_User(),
        Include_DocumentFolder = this.IInclude_DocumentFolder(),
        Include_DocumentFile = this.IInclude_DocumentFile(),
      };
      return options;
    }
  }
}
