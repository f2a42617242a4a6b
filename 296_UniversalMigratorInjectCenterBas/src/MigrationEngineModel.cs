/*
 * Exposes a change-notifying WPF model for a CenterBase migration and turns it into a
 * MigrationEngineOptions object when asked. Login state sits in a nested LoginDataModel that is
 * created with the model and reached through Authorization. ToOptions reads the license, the
 * login's API clients and each include, project and data setting at the moment of the call. It
 * copies them into a new options object, which the caller hands on.
 */
namespace UniversalMigrator.Inject.CenterBase.Wpf
{
    using PostSharp.Patterns.Model;
    using System;
    using System.Collections.Immutable;
    using System.Data.Common;
    using System.Linq.Expressions;
    using UniversalMigrator.Agents;
    using UniversalMigrator.Connectivity.CenterBase;
    using UniversalMigrator.Connectivity.CenterBase.Wpf;
    using UniversalMigrator.Engine;
    using UniversalMigrator.Wpf;

    /// <summary>
    /// The PostSharp aspect raises PropertyChanged for the properties, so bindings update without
    /// hand-written notification code.
    /// </summary>
    [NotifyPropertyChanged]
    public class MigrationEngineModel : InjectorDataModel
    {
        /// <summary>
        /// nameof keeps only the last identifier, so this evaluates to the string "CenterBase", not
        /// the full namespace.
        /// </summary>
        protected override System.String AppName
        {
            get => nameof(UniversalMigrator.Inject.CenterBase);
        }

        public MigrationEngineModel()
        {

        }

        /// <summary>
        /// Created once with the model and never reassigned, so views bind to this one instance and
        /// edit its contents instead of replacing it.
        /// </summary>
        private UniversalMigrator.Connectivity.CenterBase.Wpf.LoginDataModel v = new();

        public UniversalMigrator.Connectivity.CenterBase.Wpf.LoginDataModel Authorization
        {
            get => v;
        }



        public MigrationEngineOptions ToOptions()
        {
            // Each call builds a fresh options object. ToImmutableArray copies the client list, so
            // later login edits do not change options that were already built. The clients block
            // is always marked Enabled, even when the list is empty.
            return new()
            {
                License_Engine = License_Engine,

                Include_OutputLog_CachePath = IInclude_OutputLog_CachePath(),
                Project_Database = IProject_Database(),
                Project_Create = IProject_Create(),

                Authorization_ApiClients = new UniversalMigrator.Agents.Authorization_ApiClients<UniversalMigrator.Connectivity.CenterBase.ApiClient>
                {
                    Enabled = true,
                    Value = (
                        Authorization.Authorization_ApiClients
                        .WhereIsNotNull()
                        ).ToImmutableArray()

                },
                Include_PracticeArea = IInclude_PracticeArea(),
                Include_User = IInclude_User(),
                Include_UserCategory = IInclude_UserCategory(),
                Include_CustomFieldDefinition = IInclude_CustomFieldDefinition(),
                Include_Contact = IInclude_Contact(),
                Include_ContactNote = IInclude_ContactNote(),
                Include_ContactCustomFieldValue = IInclude_ContactCustomFieldValue(),
                Include_Matter = IInclude_Matter(),
                Include_MatterNote = IInclude_MatterNote(),
                Include_MatterCustomFieldValue = IInclude_MatterCustomFieldValue(),
                Include_MatterParticipatingContact = IInclude_MatterParticipatingContact(),
                Include_MatterParticipatingUser = IInclude_MatterParticipatingUser(),
                Include_ArInvoice = IInclude_ArInvoice(),
                Include_TimeActivity = IInclude_TimeActivity(),
                Include_FeeActivity = IInclude_FeeActivity(),
                Include_ExpenseActivity = IInclude_ExpenseActivity(),
                Include_DocumentCategory = IInclude_DocumentCategory(),
                Include_TaskEntry = IInclude_TaskEntry(),
                Include_TaskEntryAssignedToUser = IInclude_TaskEntryAssignedToUser(),
                Include_TaskEntryRelatedMatter = IInclude_TaskEntryRelatedMatter(),

                Data_Insert = IData_Insert(),
                Data_Update = IData_Update()

            };
        }
    }
}
