/*
 * Converts what the user set up in the WPF extraction screen for the Galnonix source into a
 * MigrationEngineOptions object the engine can run with. The class holds the login data, the list
 * of browser shards and the chosen shard as bindable state. ToOptions copies the license and every
 * include flag from the inherited helpers and attaches the authorized API clients.
 * Authorization_Browser_Shard turns the chosen shard text into a Shard when it is asked for.
 */
using PostSharp.Constraints;
using PostSharp.Extensions;
using PostSharp.Patterns.Model;
using System.Collections.ObjectModel;
using System.Extensions.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Connectivity.Galnonix.Wpf;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Galnonix.Wpf
{
    /// <summary>
    /// PostSharp adds property-change notification to the properties at build time, so WPF bindings
    /// update when values change.
    /// </summary>
    [NotifyPropertyChanged]
    public class MigrationEngineModel : ExtractorDataModel
    {
        /// <summary>
        /// Created once and never replaced, so bindings to its members stay attached; ToOptions
        /// reads its API clients.
        /// </summary>
        public LoginDataModel Authorization { get; } = new();
        /// <summary>
        /// Getter-only: the list is filled and cleared in place, and the observable collection
        /// tells the UI about each change.
        /// </summary>
        public ObservableCollection<string> Authorization_Browser_Shards { get; } = new();

        /// <summary>
        /// The choice is kept as plain text and turned into a Shard only when it is read.
        /// </summary>
        [IgnoreValues]
        public string Authorization_Browser_Shards_Selected { get; set; }

        protected override string AppName => "Galnonix";

        public MigrationEngineOptions ToOptions()
        {
            var shard = Shards.TryParse(Authorization_Browser_Shards_Selected);

            return new MigrationEngineOptions
            {
                License_Engine = License_Engine,

                Include_OutputLog_CachePath = IInclude_OutputLog_CachePath(),
                Project_Database = IProject_Database(),
                Project_Create = IProject_Create(),
                Authorization_ApiClients = new()
                {
                    Enabled = true,
                    Value = [.. Authorization.Authorization_ApiClients.WhereIsNotNull()],
                },

                Include_UserCategory = IInclude_UserCategory(),
                Include_UserCategoryParticipatingUser = IInclude_UserCategoryParticipatingUser(),
                Include_User = IInclude_User(),

                Include_ContactCategory = IInclude_ContactCategory(),
                Include_ContactCategoryParticipatingContact = IInclude_ContactCategoryParticipatingContact(),
                Include_Contact = IInclude_Contact(),
                Include_ContactNote = IInclude_ContactNote(),
                Include_ContactSocialAddress = IInclude_ContactSocialAddress(),
                Include_ContactEmailAddress = IInclude_ContactEmailAddress(),
                Include_ContactPhoneNumber = IInclude_ContactPhoneNumber(),
                Include_ContactPostalAddress = IInclude_ContactPostalAddress(),
                Include_ContactWebAddress = IInclude_ContactWebAddress(),
                Include_ContactCustomFieldDefinition = IInclude_ContactCustomFieldDefinition(),
                Include_ContactCustomFieldValue = IInclude_ContactCustomFieldValue(),

                Include_PracticeArea = IInclude_PracticeArea(),
                Include_Matter = IInclude_Matter(),
                Include_MatterParticipatingUser = IInclude_MatterParticipatingUser(),
                Include_MatterCustomFieldDefinition = IInclude_MatterCustomFieldDefinition(),
                Include_MatterCustomFieldValue = IInclude_MatterCustomFieldValue(),

                Include_TimeActivityTemplate = IInclude_TimeActivityTemplate(),
                Include_ExpenseActivityTemplate = IInclude_ExpenseActivityTemplate(),
                Include_TimeActivity = IInclude_TimeActivity(),

                Include_RateClass = IInclude_RateClass(),
                Include_RateClassAssignedToMatter = IInclude_RateClassAssignedToMatter(),
                Include_RateClassParticipatingUser = IInclude_RateClassParticipatingUser(),

                Include_GlBankAccount = IInclude_GlBankAccount(),
                Include_GlCategory = IInclude_GlCategory(),

                Include_Tag = IInclude_Tag(),
                Include_TagRelatedContact = IInclude_TagRelatedContact(),
            };
        }
        /// <summary>
        /// Parses the current selection on each call and caches nothing, so the result follows any
        /// later change of Authorization_Browser_Shards_Selected.
        /// </summary>
        public Shard Authorization_Browser_Shard()
        {
            return Shards.TryParse(Authorization_Browser_Shards_Selected);
        }
    }
}
