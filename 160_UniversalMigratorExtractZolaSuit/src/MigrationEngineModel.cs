/*
 * Holds the ZolaSuite extractor's settings and turns them into the options object the migration
 * engine runs with. It adds its own login model to the base extractor model. ToOptions then
 * gathers the license, project, time zone, cache paths and the include choices for each record
 * type into one MigrationEngineOptions. Most of these values come from the base class's helper
 * methods, so the base model's state decides what is read. Only the license and the API clients
 * are read from this class directly.
 */
using System;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;
using UniversalMigrator.Connectivity.ZolaSuite.Wpf;
using PostSharp.Patterns.Model;
using System.Collections.Generic;
using System.Collections.Immutable;
using UniversalMigrator.Wpf;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.ZolaSuite.Wpf {
    /// <summary>
    /// The PostSharp aspect raises property-change notifications for this model's properties, so
    /// bound WPF views pick up changes without hand-written notification code.
    /// </summary>
    [NotifyPropertyChanged]
    public class MigrationEngineModel : ExtractorDataModel {
        /// <summary>
        /// Supplies the base class with the fixed application name "ZolaSuite".
        /// </summary>
        protected override String AppName => "ZolaSuite";

        /// <summary>
        /// The login model is created with the object, so it is never null from construction on.
        /// The private setter means only this class can swap it out, while bindings change its
        /// contents in place.
        /// </summary>
        public LoginDataModel Authorization { get; private set; } = new();

        /// <summary>
        /// Builds a new options object on every call instead of caching one, so each run reflects
        /// the model's state at the time of the call. The API client wrapper is always marked
        /// Enabled, even when the list is empty. The cast picks the IEnumerable&lt;ApiClient&gt;
        /// overload of ToImmutableArray, which copies the current clients into an immutable array;
        /// later edits to the login list therefore do not reach options built earlier.
        /// Include_DocumentContent is filled from the document content cache-path helper, and
        /// Target_TimeZone from the target time zone helper.
        /// </summary>
        public MigrationEngineOptions ToOptions() => new MigrationEngineOptions() {
            License_Engine = this.License_Engine,
            Include_OutputLog_CachePath = base.IInclude_OutputLog_CachePath(),
            Project_Database = base.IProject_Database(),
            Project_Create = base.IProject_Create(),
            Target_TimeZone = base.IInclude_TargetTimeZone(),
            Authorization_ApiClients = new Authorization_ApiClients<ApiClient>() {
                Enabled = true,
                Value = ((IEnumerable<ApiClient>)this.Authorization.Authorization_ApiClients).ToImmutableArray(),
            },
            Include_User = base.IInclude_User(),
            Include_PracticeArea = base.IInclude_PracticeArea(),
            Include_CustomObjectDefinition = base.IInclude_CustomObjectDefinition(),
            Include_CustomObjectCustomFieldDefinition = base.IInclude_CustomObjectCustomFieldDefinition(),
            Include_CustomObjectCustomFieldPreset = base.IInclude_CustomObjectCustomFieldPreset(),
            Include_CustomObjectInstance = base.IInclude_CustomObjectInstance(),
            Include_CustomObjectInstanceRelatedContact = base.IInclude_CustomObjectInstanceRelatedContact(),
            Include_CustomObjectInstanceRelatedMatter = base.IInclude_CustomObjectInstanceRelatedMatter(),
            Include_CustomObjectCustomFieldValue = base.IInclude_CustomObjectCustomFieldValue(),
            Include_ContactCategory = base.IInclude_ContactCategory(),
            Include_ContactCategoryParticipatingContact = base.IInclude_ContactCategoryParticipatingContact(),
            Include_Contact = base.IInclude_Contact(),
            Include_ContactNote = base.IInclude_ContactNote(),
            Include_ContactRelatedContact = base.IInclude_ContactRelatedContact(),
            Include_ContactEmailAddress = base.IInclude_ContactEmailAddress(),
            Include_ContactPhoneNumber = base.IInclude_ContactPhoneNumber(),
            Include_ContactPostalAddress = base.IInclude_ContactPostalAddress(),
            Include_ContactWebAddress = base.IInclude_ContactWebAddress(),
            Include_ContactSocialAddress = base.IInclude_ContactSocialAddress(),
            Include_ContactCustomFieldDefinition = base.IInclude_ContactCustomFieldDefinition(),
            Include_ContactCustomFieldPreset = base.IInclude_ContactCustomFieldPreset(),
            Include_ContactCustomFieldValue = base.IInclude_ContactCustomFieldValue(),
            Include_Matter = base.IInclude_Matter(),
            Include_MatterNote = base.IInclude_MatterNote(),
            Include_MatterParticipatingContact = base.IInclude_MatterParticipatingContact(),
            Include_MatterParticipatingUser = base.IInclude_MatterParticipatingUser(),
            Include_MatterCustomFieldCategory = base.IInclude_MatterCustomFieldCategory(),
            Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition = base.IInclude_MatterCustomFieldCategoryParticipatingCustomFieldDefinition(),
            Include_MatterCustomFieldDefinition = base.IInclude_MatterCustomFieldDefinition(),
            Include_MatterCustomFieldPreset = base.IInclude_MatterCustomFieldPreset(),
            Include_MatterCustomFieldValue = base.IInclude_MatterCustomFieldValue(),
            Include_ArInvoice = base.IInclude_ArInvoice(),
            Include_ArInvoiceRelatedMatter = base.IInclude_ArInvoiceRelatedMatter(),
            Include_TimeActivity = base.IInclude_TimeActivity(),
            Include_ExpenseActivity = base.IInclude_ExpenseActivity(),
            Include_FeeActivity = base.IInclude_FeeActivity(),
            Include_GlCategory = base.IInclude_GlCategory(),
            Include_GlActivity = base.IInclude_GlActivity(),
            Include_GlBankAccount = base.IInclude_GlBankAccount(),
            Include_CalendarEntry = base.IInclude_CalendarEntry(),
            Include_CalendarEntry_DateRange = base.IInclude_CalendarEntry_DateRange(),
            Include_CalendarEntryParticipatingUser = base.IInclude_CalendarEntryParticipatingUser(),
            Include_CalendarEntryParticipatingEmailAddress = base.IInclude_CalendarEntryParticipatingEmailAddress(),
            Include_CalendarEntryRelatedMatter = base.IInclude_CalendarEntryRelatedMatter(),
            Include_CalendarEntryCategory = base.IInclude_CalendarEntryCategory(),
            Include_CalendarEntryCategoryParticipatingCalendarEntry = base.IInclude_CalendarEntryCategoryParticipatingCalendarEntry(),
            Include_TaskEntry = base.IInclude_TaskEntry(),
            Include_TaskEntryAssignedToUser = base.IInclude_TaskEntryAssignedToUser(),
            Include_TaskEntryRelatedMatter = base.IInclude_TaskEntryRelatedMatter(),
            Include_DocumentFolder = base.IInclude_DocumentFolder(),
            Include_DocumentFile = base.IInclude_DocumentFile(),
            Include_DocumentFileVersion = base.IInclude_DocumentFileVersion(),
            Include_DocumentFileVersionNote = base.IInclude_DocumentFileVersionNote(),
            Include_DocumentContent = base.IInclude_DocumentContent_CachePath(),
            Include_Communication = base.IInclude_Communication(),
            Include_CommunicationParticipatingEmailAddress = base.IInclude_CommunicationParticipatingEmailAddress(),
            Include_CommunicationRelatedDocumentFile = base.IInclude_CommunicationRelatedDocumentFile(),
            Include_CommunicationRelatedMatter = base.IInclude_CommunicationRelatedMatter(),
            Include_DiagnosticContent_CachePath = base.IInclude_DiagnosticContent_CachePath()
        };
    }
}
