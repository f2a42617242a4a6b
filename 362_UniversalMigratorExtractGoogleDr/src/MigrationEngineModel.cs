/*
 * Backs a WPF screen that collects settings for extracting content from Google Drive and turns
 * them into engine options. The NotifyPropertyChanged aspect raises change notifications for its
 * properties. Login data, the graph node tree and the selected drives live in objects created with
 * the model. ToOptions reads them, together with the base class settings, to build one
 * MigrationEngineOptions.
 */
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


        /// <summary>
        /// Created with the model and exposed without a setter, so ToOptions dereferences
        /// Authorization with the null-forgiving operator and no null check.
        /// </summary>
        Connectivity.Google.Wpf.LoginDataModel? loginData = new();
        public Connectivity.Google.Wpf.LoginDataModel? Authorization
            {
            get => loginData;
            }

        ObservableCollection<GraphNodeBase>? rootGraphNodeContainer = new();
        public ObservableCollection<GraphNodeBase>? RootGraphNodeContainer
            {
            get => rootGraphNodeContainer;
            }

        /// <summary>
        /// The order of wrappers here becomes the order of drives in the Include_Content scope.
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

        /// <summary>
        /// The scope is always enabled. With no drives selected, Value is an empty array rather
        /// than null, and two selected wrappers yield a two-element array.
        /// </summary>
        protected UniversalMigrator.Agents.Authorization_Scope<ImmutableArray<Include_Content>?> Authorization_Scope_Drives_Get()
            {
            var by = new UniversalMigrator.Agents.Authorization_Scope<ImmutableArray<Include_Content>?>
            {
                Enabled = true,
                Value = Authorization_Scope_Drives_Selected.Select(x => x.Value).ToImmutableArray(),
            };
            return by;
            }


        /// <summary>
        /// ToImmutableArray copies the API clients and the selected drives, so later edits in the
        /// UI do not change options that were already built.
        /// </summary>
        public MigrationEngineOptions ToOptions()
            {
            var by1 = new UniversalMigrator.Agents.Authorization_ApiClients<Connectivity.Google.ApiClient>
            {
                Enabled = true,
                Value = Authorization!.Authorization_ApiClients.ToImmutableArray(),
            };

            // Every setting other than the clients and drives comes from the base class helpers as
            // they stand at the moment of the call.
            MigrationEngineOptions by = new MigrationEngineOptions
            {
                License_Engine = this.License_Engine,
                Include_OutputLog_CachePath = IInclude_OutputLog_CachePath(),
                Project_Database = IProject_Database(),
                Project_Create = IProject_Create(),
                Authorization_ApiClients = by1,
                Include_Content = Authorization_Scope_Drives_Get(),
                Include_User = IInclude_User(),
                Include_DocumentDrive = IInclude_DocumentDrive(),
                Include_DocumentShortcut = IInclude_DocumentShortcut(),
                Include_DocumentFolder = IInclude_DocumentFolder(),
                Include_DocumentFile = IInclude_DocumentFile(),
                Include_DocumentFileVersion = IInclude_DocumentFileVersion(),
                Include_DocumentContent_CachePath = IInclude_DocumentContent_CachePath(),
            };
            return by;
            }
        }
    }
