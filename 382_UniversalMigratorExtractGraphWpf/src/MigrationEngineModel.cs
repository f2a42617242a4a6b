/*
 * Turns the extractor's WPF-bound state into a MigrationEngineOptions object for the Graph source.
 * The login model supplies the API clients, and the drives the user picked are kept as selection
 * wrappers that get unwrapped into the content scope. Every other option comes from the I-prefixed
 * helpers inherited from ExtractorDataModel. ToOptions reads the current state on each call, so it
 * should run once login and drive selection are finished.
 */
using Microsoft.Graph.Models;
using PostSharp.Patterns.Model;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Graph;
using UniversalMigrator.Connectivity.Graph.Wpf;
using UniversalMigrator.Engine;
using UniversalMigrator.Wpf;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;

namespace UniversalMigrator.Extract.Graph.Wpf
{
    // Data model for extractor
    [NotifyPropertyChanged]
    public class MigrationEngineModel : ExtractorDataModel
    {
        protected override string AppName { get { return "Graph"; } }

        /// <summary>
        /// Get-only with an initializer, so there is one login model for the life of this object
        /// and bindings to it stay valid.
        /// </summary>
        public UniversalMigrator.Connectivity.Graph.Wpf.LoginDataModel Authorization { get; } = new();
        /// <summary>
        /// Observable, so WPF controls bound to it refresh when root nodes are added or removed.
        /// </summary>
        public ObservableCollection<UniversalMigrator.Wpf.GraphNodeBase> RootGraphNodeContainer { get; } = [];

        /// <summary>
        /// Each wrapper's Value becomes one Include_Content entry, in collection order.
        /// </summary>
        public ObservableCollection<SelectionWrapper<Include_Content>> Authorization_Scope_Drives_Selected { get; } = [];

        public void Authorization_Scope_Lists_Set(List <Drive> Values)
        {
        }

        /// <summary>
        /// Value is declared nullable but is always set here: an empty selection gives an empty
        /// array with Enabled still true, not null.
        /// </summary>
        protected Authorization_Scope<ImmutableArray<Include_Content>?> Authorization_Scope_Drives_Get()
        {
            return new Authorization_Scope<ImmutableArray<Include_Content>?>()
            {
                Enabled = true,
                Value = Authorization_Scope_Drives_Selected
                    .Select(x => x.Value)
                    .ToImmutableArray()
            };
        }

        public MigrationEngineOptions ToOptions()
        {
            // ToImmutableArray copies the API clients and the selected drives, so changing the
            // login or the selection after this call does not alter the returned options.
            return new MigrationEngineOptions()
            {
                License_Engine = License_Engine,

                Include_OutputLog_CachePath = IInclude_OutputLog_CachePath(),

                // Database.
                Project_Database = IProject_Database(),

                Project_Create = IProject_Create(),

                // Authorization
                Authorization_ApiClients = new()
                {
                    Enabled = true,
                    Value = Authorization
                        .Authorization_ApiClients
                        .ToImmutableArray<ApiClient>()
                },

                Include_Content = Authorization_Scope_Drives_Get(),

                // Users
                Include_User = IInclude_User(),
                Include_UserCategory = IInclude_UserCategory(),
                Include_UserCategoryParticipatingUser = IInclude_UserCategoryParticipatingUser(),
                Include_Contact = IInclude_Contact(),

                // Matters
                Include_Matter = IInclude_Matter(),

                // Documents: Folder
                Include_DocumentFolder = IInclude_DocumentFolder(),
                Include_DocumentFolderCustomFieldDefinition = IInclude_DocumentFolderCustomFieldDefinition(),
                Include_DocumentFolderCustomFieldValue = IInclude_DocumentFolderCustomFieldValue(),

                // Documents: File
                Include_DocumentFile = IInclude_DocumentFile(),
                Include_DocumentFileCustomFieldDefinition = IInclude_DocumentFileCustomFieldDefinition(),
                Include_DocumentFileCustomFieldValue = IInclude_DocumentFileCustomFieldValue(),
                Include_DocumentFileVersion = IInclude_DocumentFileVersion(),
                Include_DocumentFileVersionNote = IInclude_DocumentFileVersionNote(),

                Include_DocumentContent_CachePath = IInclude_DocumentContent_CachePath(),

                // Filters
                Filter_MatterIds_FromCsv = IFilter_MatterIds_FromCsv()
            };
        }
    }
}
