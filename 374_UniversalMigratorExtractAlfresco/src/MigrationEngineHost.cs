/*
 * Gathers the Alfresco extraction settings into one data model and turns them into a
 * MigrationEngineOptions object for the engine, and also declares a WPF user control for resource
 * links that only loads its markup. The PostSharp NotifyPropertyChanged aspect on the model raises
 * property change notifications when its properties change. ToOptions reads the license, project,
 * cache path and Include_ settings from the base ExtractorDataModel through its I-prefixed
 * methods, and takes the API clients from the login model. Nothing here is cached between calls,
 * so each ToOptions call reflects the settings as they stand at that moment.
 */
using PostSharp.Patterns.Model;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Alfresco;
using UniversalMigrator.Connectivity.Alfresco.Wpf;
using UniversalMigrator.Engine;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Alfresco.Wpf
{
    /// <summary>
    /// Data model that holds the settings of the Alfresco extraction controller <see cref="MigrationEngineModel"/>.
    /// </summary>
    [NotifyPropertyChanged]
    public class MigrationEngineModel : ExtractorDataModel
    {
        #region MigrationEngineHost
        /// <summary>
        /// Gets a name of the current migration engine type.
        /// </summary>
        protected override string AppName => "Alfresco";
        #endregion

        #region Authentication models
        /// <summary>
        /// The login model is created together with this model and is never reassigned in this
        /// class, so bindings to Authorization and every ToOptions call read the same instance.
        /// Changes made through that instance show up in the next options that are built.
        /// </summary>
        private LoginDataModel Login = new LoginDataModel();
        /// <summary>
        /// Gets the <c>Login</c> data model <see cref="LoginDataModel"/> of a <c>MigrationEngine</c> controller <see cref="MigrationEngineModel"/>.
        /// </summary>
        public LoginDataModel Authorization => Login;
        #endregion

        #region Facades
        /// <summary>
        /// Creates new migration engine options of the current <c>MigrationEngine</c> controller <see cref="MigrationEngineModel"/>.
        /// </summary>
        /// <returns><see cref="MigrationEngineOptions"/></returns>
        public MigrationEngineOptions ToOptions()
        {
            // Every value is read from current state when this initializer runs, so options built
            // before a later settings change keep the old values. The API client list is always
            // marked Enabled, whatever the other settings say. ToImmutableArray copies the login
            // model's client collection, so adding or removing clients after this call does not
            // change options that were already built. For example, if two clients are configured
            // when ToOptions runs and a third is added later, these options still hold two.
            var options = new MigrationEngineOptions()
            {
                License_Engine = base.License_Engine,

                Include_OutputLog_CachePath = base.IInclude_OutputLog_CachePath(),

                Project_Database = base.IProject_Database(),
                Project_Create = base.IProject_Create(),

                Authorization_ApiClients = new Authorization_ApiClients<ApiClient>()
                {
                    Enabled = true,
                    Value = Authorization.Authorization_ApiClients.ToImmutableArray(),
                },

                Include_UserCategory = base.IInclude_UserCategory(),
                Include_UserCategoryParticipatingUser = base.IInclude_UserCategoryParticipatingUser(),
                Include_User = base.IInclude_User(),

                Include_ContactCategory = base.IInclude_ContactCategory(),
                Include_ContactCategoryParticipatingContact = base.IInclude_ContactCategoryParticipatingContact(),
                Include_Contact = base.IInclude_Contact(),
                Include_ContactEmailAddress = base.IInclude_ContactEmailAddress(),
                Include_ContactPhoneNumber = base.IInclude_ContactPhoneNumber(),
                Include_ContactPostalAddress = base.IInclude_ContactPostalAddress(),
                Include_ContactSocialAddress = base.IInclude_ContactSocialAddress(),
                Include_ContactCustomFieldDefinition = base.IInclude_ContactCustomFieldDefinition(),
                Include_ContactCustomFieldValue = base.IInclude_ContactCustomFieldValue(),

                Include_Matter = base.IInclude_Matter(),
                Include_MatterParticipatingUser = base.IInclude_MatterParticipatingUser(),

                Include_DocumentFolder = base.IInclude_DocumentFolder(),
                Include_DocumentFolderNote = base.IInclude_DocumentFolderNote(),
                Include_DocumentFolderCustomFieldCategory = base.IInclude_DocumentFolderCustomFieldCategory(),
                Include_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition = base.IInclude_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition(),
                Include_DocumentFolderCustomFieldDefinition = base.IInclude_DocumentFolderCustomFieldDefinition(),
                Include_DocumentFolderCustomFieldValue = base.IInclude_DocumentFolderCustomFieldValue(),

                Include_DocumentFile = base.IInclude_DocumentFile(),
                Include_DocumentFileNote = base.IInclude_DocumentFileNote(),
                Include_DocumentFileCustomFieldCategory = base.IInclude_DocumentFileCustomFieldCategory(),
                Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition = base.IInclude_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition(),
                Include_DocumentFileCustomFieldDefinition = base.IInclude_DocumentFileCustomFieldDefinition(),
                Include_DocumentFileCustomFieldValue = base.IInclude_DocumentFileCustomFieldValue(),

                Include_DocumentFileVersion = base.IInclude_DocumentFileVersion(),
                Include_DocumentFileVersionNote = base.IInclude_DocumentFileVersionNote(),
                Include_DocumentFileVersionCustomFieldCategory = base.IInclude_DocumentFileVersionCustomFieldCategory(),
                Include_DocumentFileVersionCustomFieldCategoryParticipatingCustomFieldDefinition = base.IInclude_DocumentFileVersionCustomFieldCategoryParticipatingCustomFieldDefinition(),
                Include_DocumentFileVersionCustomFieldDefinition = base.IInclude_DocumentFileVersionCustomFieldDefinition(),
                Include_DocumentFileVersionCustomFieldValue = base.IInclude_DocumentFileVersionCustomFieldValue(),

                Include_DocumentContent_CachePath = base.IInclude_DocumentContent_CachePath(),

                Include_Tag = base.IInclude_Tag(),
                Include_TagRelatedDocumentFile = base.IInclude_TagRelatedDocumentFile(),
                Include_TagRelatedDocumentFolder = base.IInclude_TagRelatedDocumentFolder(),
            };
            // A new options object is returned on every call, and the model keeps no reference to
            // it, so the caller owns it and can pass it to the engine without further edits
            // reaching it through this model.
            return options;
        }
        #endregion
    }

    /// <summary>
    /// Represents a WPF control that hosts the source links of the Alfresco extraction.
    /// </summary>
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public partial class ResourceLinks : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceLinks"/> class.
        /// </summary>
        public ResourceLinks() => InitializeComponent();
    }
}
