/*
 * Turns the LinkedIn extractor's inherited settings and its login model into a
 * MigrationEngineOptions object for the engine. ToOptions reads the license, project and contact
 * include settings from the base model, and takes the API clients from the login model.
 */
using System.Collections.Immutable;
using PostSharp.Patterns.Model;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LinkedIn;
using UniversalMigrator.Connectivity.LinkedIn.Wpf;
using UniversalMigrator.Engine;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.LinkedIn.Wpf
{
    public class MigrationEngineModel
    #region Partial
        :ExtractorDataModel
    {
        /// <summary>
        /// Created along with the model, so Authorization starts as an empty login model rather
        /// than null.
        /// </summary>
        private LoginDataModel? mAuthorization = new();

        public LoginDataModel? Authorization => mAuthorization;

        protected override string AppName => "LinkedIn";

        public MigrationEngineOptions ToOptions()
        {
            // Each call builds a new options object. The API client list is copied from the login
            // model with null entries dropped, and is always marked enabled.
            return new MigrationEngineOptions
            {
                License_Engine = License_Engine,
                Include_OutputLog_CachePath = IInclude_OutputLog_CachePath(),
                Project_Database = IProject_Database(),
                Project_Create = IProject_Create(),
                Authorization_ApiClients = new Authorization_ApiClients<ApiClient>
                {
                    Enabled = true,
                    Value = [.. Authorization.Authorization_ApiClients.WhereIsNotNull()]
                },
                Include_Contact = IInclude_Contact(),
                Include_ContactEmailAddress = IInclude_ContactEmailAddress(),
                Include_ContactPhoneNumber = IInclude_ContactPhoneNumber(),
                Include_ContactSocialAddress = IInclude_ContactSocialAddress(),
                Include_ContactWebAddress = IInclude_ContactWebAddress(),
            };
        }
    }
    #endregion Partial
}
