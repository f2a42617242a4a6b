/*
 * Holds the Dynamics extractor's editable settings for the WPF front end and turns them into a
 * MigrationEngineOptions object on demand. The class adds a login model and an app name to
 * ExtractorDataModel. ToOptions reads the license, project and include settings from inherited
 * members and the API clients from Authorization at the moment it is called, so its result is a
 * snapshot, not a live view.
 */
using System.Collections.Immutable;
using PostSharp.Patterns.Model;
using UniversalMigrator.Connectivity.Dynamics.Wpf;
using UniversalMigrator.Extract.Dynamics;
using UniversalMigrator.Wpf;


namespace UniversalMigrator.Extract.Dynamics.Wpf;

/// <summary>
/// PostSharp's aspect raises PropertyChanged when this class's properties change, so bound WPF
/// views update without hand-written notification code.
/// </summary>
[NotifyPropertyChanged]
public class MigrationEngineModel
    : ExtractorDataModel
{
    protected override string AppName => "Dynamics";
    /// <summary>
    /// With a private setter, the same LoginDataModel instance lasts as long as this model, so
    /// views bound to it stay bound; ToOptions reads its API clients.
    /// </summary>
    public LoginDataModel Authorization { private set; get; } = new LoginDataModel();


    #region Methods

    public MigrationEngineOptions ToOptions()
    {
        // Authorization_ApiClients is always marked Enabled, even when the list is empty, and
        // ToImmutableArray copies the clients so later edits in the login model leave the returned
        // options unchanged.
        return new()
        {
            License_Engine = this.License_Engine,

            Include_OutputLog_CachePath = IInclude_OutputLog_CachePath(),
            Project_Database = IProject_Database(),
            Project_Create = IProject_Create(),

            Authorization_ApiClients = new() { Enabled = true, Value = Authorization.Authorization_ApiClients.ToImmutableArray() },
            Include_UserCategory = IInclude_UserCategory(),
            Include_UserCategoryParticipatingUser = IInclude_UserCategoryParticipatingUser(),

            Include_User = IInclude_User(),

            Include_Contact = IInclude_Contact(),
            Include_ContactPhoneNumber = IInclude_ContactPhoneNumber(),
            Include_ContactEmailAddress = IInclude_ContactEmailAddress(),
            Include_ContactPostalAddress = IInclude_ContactPostalAddress(),
            Include_ContactWebAddress = IInclude_ContactWebAddress(),
            Include_ContactSocialAddress = IInclude_ContactSocialAddress(),
            Include_ContactRelatedContact = IInclude_ContactRelatedContact(),
            Include_ContactNote = IInclude_ContactNote(),

            Include_DocumentFile = IInclude_DocumentFile(),
            Include_DocumentFileVersion_Latest = IInclude_DocumentFileVersion_Latest(),
            Include_DocumentContent_CachePath = IInclude_DocumentContent_CachePath(),

            Include_Communication = IInclude_Communication(),
            Include_CommunicationParticipatingContact = IInclude_CommunicationParticipatingContact(),
            Include_CommunicationParticipatingUser = IInclude_CommunicationParticipatingUser(),
            Include_CommunicationParticipatingEmailAddress = IInclude_CommunicationParticipatingEmailAddress(),
            Include_CommunicationRelatedContact = IInclude_CommunicationRelatedContact(),
            Include_CommunicationRelatedDocumentFile = IInclude_CommunicationRelatedDocumentFile(),

            Include_CalendarEntry = IInclude_CalendarEntry(),
            Include_CalendarEntryParticipatingUser = IInclude_CalendarEntryParticipatingUser(),
            Include_CalendarEntryParticipatingContact = IInclude_CalendarEntryParticipatingContact(),
            Include_CalendarEntryParticipatingEmailAddress = IInclude_CalendarEntryParticipatingEmailAddress(),

            Include_TaskEntry = IInclude_TaskEntry(),
            Include_TaskEntryAssignedToUser = IInclude_TaskEntryAssignedToUser(),
            Include_TaskEntryRelatedContact = IInclude_TaskEntryRelatedContact(),
        };
    }

    #endregion
}
