/*
 * Holds the Advologix extractor's settings as a bindable model and turns them into a
 * MigrationEngineOptions object for the migration engine. The login sub-model supplies the API
 * clients. The license and each project and Include_ setting come from members inherited from
 * ExtractorDataModel. ToOptions reads everything at the moment it is called. The client list is
 * copied into an immutable array, so later edits to the login list do not reach options that were
 * already built.
 */
using UniversalMigrator.Wpf;
using UniversalMigrator.Connectivity.Advologix.Wpf;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Advologix;
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Advologix.Wpf;

/// <summary>
/// PostSharp weaves property-change notification into this class, so WPF bindings on its properties
/// refresh without hand-written PropertyChanged calls.
/// </summary>
[PostSharp.Patterns.Model.NotifyPropertyChanged]
public class MigrationEngineModel : ExtractorDataModel
{
    /// <summary>
    /// nameof resolves at compile time to the plain identifier text "Advologix", so renaming that
    /// symbol also changes the app name reported here.
    /// </summary>
    protected override string AppName => nameof(Advologix);

    /// <summary>
    /// Get-only with an initializer, so one LoginDataModel instance lives as long as this model.
    /// Bindings can edit its contents but cannot swap it for another object.
    /// </summary>
    public LoginDataModel Authorization { get; } = new();

    /// <summary>
    /// Builds a fresh options object on every call; nothing is cached between calls.
    /// </summary>
    public MigrationEngineOptions ToOptions()
    {
        // Each option is set explicitly in this initializer. Any MigrationEngineOptions property
        // not listed here keeps whatever default that type gives it, so a newly added option must
        // be mapped here to take effect.
        return new MigrationEngineOptions
        {
            License_Engine = License_Engine,
            Include_OutputLog_CachePath = IInclude_OutputLog_CachePath(),
            Project_Database = IProject_Database(),
            Project_Create = IProject_Create(),
            Authorization_ApiClients = new Authorization_ApiClients<ApiClient>
            {
                Enabled = true,
                Value = Authorization.Authorization_ApiClients.WhereIsNotNull().ToImmutableArray()!
            },
            Include_User = IInclude_User(),
            Include_PracticeArea = IInclude_PracticeArea(),
            Include_NoteCategory = IInclude_NoteCategory(),
            Include_NoteCategoryParticipatingMatterNote = IInclude_NoteCategoryParticipatingMatterNote(),
            Include_Contact = IInclude_Contact(),
            Include_ContactNote = IInclude_ContactNote(),
            Include_ContactPhoneNumber = IInclude_ContactPhoneNumber(),
            Include_ContactEmailAddress = IInclude_ContactEmailAddress(),
            Include_ContactPostalAddress = IInclude_ContactPostalAddress(),
            Include_ContactWebAddress = IInclude_ContactWebAddress(),
            Include_ContactCustomFieldDefinition = IInclude_ContactCustomFieldDefinition(),
            Include_ContactCustomFieldPreset = IInclude_ContactCustomFieldPreset(),
            Include_ContactCustomFieldValue = IInclude_ContactCustomFieldValue(),
            Include_Matter = IInclude_Matter(),
            Include_MatterNote = IInclude_MatterNote(),
            Include_MatterStage = IInclude_MatterStage(),
            Include_MatterParticipatingUser = IInclude_MatterParticipatingUser(),
            Include_MatterParticipatingContact = IInclude_MatterParticipatingContact(),
            Include_MatterCustomFieldDefinition = IInclude_MatterCustomFieldDefinition(),
            Include_MatterCustomFieldPreset = IInclude_MatterCustomFieldPreset(),
            Include_MatterCustomFieldValue = IInclude_MatterCustomFieldValue(),
            Include_CalendarEntry = IInclude_CalendarEntry(),
            Include_CalendarEntryParticipatingContact = IInclude_CalendarEntryParticipatingContact(),
            Include_CalendarEntryParticipatingUser = IInclude_CalendarEntryParticipatingUser(),
            Include_CalendarEntryRelatedContact = IInclude_CalendarEntryRelatedContact(),
            Include_CalendarEntryRelatedMatter = IInclude_CalendarEntryRelatedMatter(),
            Include_TaskEntry = IInclude_TaskEntry(),
            Include_TaskEntryAssignedToContact = IInclude_TaskEntryAssignedToContact(),
            Include_TaskEntryAssignedToUser = IInclude_TaskEntryAssignedToUser(),
            Include_TaskEntryRelatedMatter = IInclude_TaskEntryRelatedMatter(),
            Include_ActivityTag = IInclude_ActivityTag(),
            Include_ActivityTagCategory = IInclude_ActivityTagCategory(),
            Include_ActivityTagRelatedTimeActivity = IInclude_ActivityTagRelatedTimeActivity(),
            Include_ActivityTagRelatedExpenseActivity = IInclude_ActivityTagRelatedExpenseActivity(),
            Include_TimeActivity = IInclude_TimeActivity(),
            Include_ExpenseActivity = IInclude_ExpenseActivity(),
            Include_RateClass = IInclude_RateClass(),
            Include_RateClassAssignedToMatter = IInclude_RateClassAssignedToMatter(),
            Include_RateClassParticipatingUser = IInclude_RateClassParticipatingUser(),
            Include_DocumentFolder = IInclude_DocumentFolder(),
            Include_DocumentFile = IInclude_DocumentFile(),
            Include_DocumentFileVersion = IInclude_DocumentFileVersion(),
            Include_DocumentFileVersionNote = IInclude_DocumentFileVersionNote(),
            Include_DocumentContent_CachePath = IInclude_DocumentContent_CachePath(),
            Include_Communication = IInclude_Communication(),
            Include_CommunicationRelatedContact = IInclude_CommunicationRelatedContact(),
            Include_CommunicationRelatedMatter = IInclude_CommunicationRelatedMatter(),
            Include_CommunicationParticipatingUser = IInclude_CommunicationParticipatingUser(),
            Include_CommunicationParticipatingContact = IInclude_CommunicationParticipatingContact(),
            Include_CommunicationParticipatingEmailAddress = IInclude_CommunicationParticipatingEmailAddress(),
            Include_CustomObjectDefinition = IInclude_CustomObjectDefinition(),
            Include_CustomObjectDefinition_Name = IInclude_CustomObjectDefinition_Name(),
            Include_CustomObjectInstance = IInclude_CustomObjectInstance(),
            Include_CustomObjectCustomFieldDefinition = IInclude_CustomObjectCustomFieldDefinition(),
            Include_CustomObjectCustomFieldPreset = IInclude_CustomObjectCustomFieldPreset(),
            Include_CustomObjectCustomFieldValue = IInclude_CustomObjectCustomFieldValue(),
            Include_UnmappedRelationship = IInclude_UnmappedRelationship(),
        };
    }
}
