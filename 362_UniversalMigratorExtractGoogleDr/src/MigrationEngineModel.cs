using PostSharp.Aspects;
using PostSharp.Patterns.Contracts;
using PostSharp.Patterns.Model;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Collections.ObjectModel;
using Telerik.Windows.Controls;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.GoogleDrive.Wpf
    {
    [NotifyPropertyChanged]
    public class MigrationEngineModel : ExtractorDataModel
        {
        protected override string AppName
            {
            get => $"Google";
            }


        Connectivity.Google.Wpf.LoginDataModel? loginData;
        public Connectivity.Google.Wpf.LoginDataModel? Authorization
            {
            get => loginData;
            }

        ObservableCollection<GraphNodeBase>? rootGraphNodeContainer;
        public ObservableCollection<GraphNodeBase>? RootGraphNodeContainer
            {
            get => rootGraphNodeContainer;
            }

        /// <summary>
        /// This collection is created once and only modified in place, so bindings to it stay
        /// valid.
        /// </summary>
        ObservableCollection<SelectionWrapper<Include_Content>> drivesSelected = new ObservableCollection<SelectionWrapper<Include_Content>>();
        public ObservableCollection<SelectionWrapper<Include_Content>> Authorization_Scope_Drives_Selected
            {
            get => drivesSelected;
            }

        public void Authorization_Scope_Lists_Set(List<Connectivity.Google.DriveJson>? Values)
            {
            return;
            }

        protected Agents.Authorization_Scope<ImmutableArray<Include_Content>?> Authorization_Scope_Drives_Get()
            {
            var by = new Agents.Authorization_Scope<ImmutableArray<Include_Content>?>();
            by.Enabled = true;
            by.Value = Authorization_Scope_Drives_Selected.Select(x => x.Value).ToImmutableArray();
            return by;
            }


        /// <summary>
        /// Builds a run-options object from the current settings. Call it only after sign-in data
        /// is present, because the API clients are read without a null check.
        /// </summary>
        public MigrationEngineOptions ToOptions()
            {
            MigrationEngineOptions by = new MigrationEngineOptions();
            by.License_Engine = this.License_Engine;
            by.Include_OutputLog_CachePath = IInclude_OutputLog_CachePath();
            by.Project_Database = IProject_Database();
            by.Project_Create = IProject_Create();

            // This is the same object as the one above, not a copy, so setting credentials here
            // also sets them on the returned options.
            MigrationEngineOptions @as = by;
            var by1 = new Agents.Authorization_ApiClients<Connectivity.Google.ApiClient>();
            by1.Enabled = true;
            // This throws if no sign-in data has been loaded. The clients are copied into an
            // immutable array, so later changes to the sign-in model do not affect this run.
            by1.Value = Authorization!.Authorization_ApiClients.ToImmutableArray();
            @as.Authorization_ApiClients = by1;

            by.Include_Content = Authorization_Scope_Drives_Get();
            by.Include_User = IInclude_User();
            by.Include_DocumentDrive = IInclude_DocumentDrive();
            by.Include_DocumentShortcut = IInclude_DocumentShortcut();
            by.Include_DocumentFolder = IInclude_DocumentFolder();
            by.Include_DocumentFile = IInclude_DocumentFile();
            by.Include_DocumentFileVersion = IInclude_DocumentFileVersion();
            by.Include_DocumentContent_CachePath = IInclude_DocumentContent_CachePath();
            return by;
            }
        }
    }
