/*
 * Turns the FenviRex extractor's settings into a MigrationEngineOptions object for the migration
 * engine. The model extends ExtractorDataModel, gives its application name, and holds the login
 * data whose API clients are passed on. ToOptions copies the engine licence and takes every other
 * option from a matching I-prefixed method: project, cache path, per-entity includes and
 * matter-client detection. Authorization must be set before ToOptions is called.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.FenviRex.Wpf;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.FenviRex.Wpf
{
  public class MigrationEngineModel : ExtractorDataModel
  {
    protected override string AppName => "FenviRex";

    /// <summary>
    /// Login data supplied from outside this class. ToOptions reads its Authorization_ApiClients
    /// without a null check, so a null Authorization makes ToOptions throw a
    /// NullReferenceException.
    /// </summary>
    public LoginDataModel Authorization { get; set; }

    /// <summary>
    /// Builds a new options object on each call from the model's current state. Nothing is cached,
    /// so calling it again after the user changes a setting gives options that reflect the change.
    /// </summary>
    public MigrationEngineOptions ToOptions()
    {
      // The include settings are grouped by area: custom objects, users, contacts, matters,
      // billing and time, documents, calendar and tasks, communications, then matter-client
      // detection. To add an entity, add both the option property and the call that supplies its
      // value here.
      var Result = new MigrationEngineOptions
      {
        License_Engine = License_Engine,
        Include_OutputLog_CachePath = IInclude_OutputLog_CachePath(),
        Project_Database = IProject_Database(),
        Project_Create = IProject_Create(),
        Authorization_ApiClients = new()
        {
          Enabled = true,
          Value = Authorization.Authorization_ApiClients.WhereIsNotNull().ToImmutableArray()
        },
        Include_CustomObjectDefinition = IInclude_CustomObjectDefinition(),
        Include_CustomObjectInstance = IInclude_CustomObjectInstance(),
        Include_CustomObjectInstanceRelatedMatter = IInclude_CustomObjectInstanceRelatedMatter(),
        Include_CustomObjectCustomFieldDefinition = IInclude_CustomObjectCustomFieldDefinition(),
        Include_CustomObjectCustomFieldPreset = IInclude_CustomObjectCustomFieldPreset(),
        Include_CustomObjectCustomFieldValue = IInclude_CustomObjectCustomFieldValue(),

        Include_User = IInclude_User(),
        Include_UserCategory = IInclude_UserCategory(),
        Include_UserCategoryParticipatingUser = IInclude_UserCategoryParticipatingUser(),
        Include_ContactRelatedContact = IInclude_ContactRelatedContact(),
        Include_Contact = IInclude_Contact(),
        Include_ContactNote = IInclude_ContactNote(),
        Include_ContactCustomFieldCategory = IInclude_ContactCustomFieldCategory(),
        Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition = IInclude_ContactCustomFieldCategoryParticipatingCustomFieldDefinition(),
        Include_ContactCustomFieldDefinition = IInclude_ContactCustomFieldDefinition(),
        Include_ContactCustomFieldPreset = IInclude_ContactCustomFieldPreset(),
        Include_ContactCustomFieldValue = IInclude_ContactCustomFieldValue(),
        Include_ContactEmailAddress = IInclude_ContactEmailAddress(),
        Include_ContactPhoneNumber = IInclude_ContactPhoneNumber(),
        Include_ContactPostalAddress = IInclude_ContactPostalAddress(),
        Include_ContactWebAddress = IInclude_ContactWebAddress(),
        Include_PracticeArea = IInclude_PracticeArea(),
        Include_MatterStage = IInclude_MatterStage(),
        Include_Matter = IInclude_Matter(),
        Include_MatterNote = IInclude_MatterNote(),
        Include_MatterParticipatingContact = IInclude_MatterParticipatingContact(),
        Include_MatterParticipatingUser = IInclude_MatterParticipatingUser(),
        Include_RateClass = IInclude_RateClass(),
        Include_ArInvoice = IInclude_ArInvoice(),
        Include_ArInvoiceRelatedMatter = IInclude_ArInvoiceRelatedMatter(),
        Include_TimeActivity = IInclude_TimeActivity(),
        Include_ExpenseActivity = IInclude_ExpenseActivity(),
        Include_DocumentContent = IInclude_DocumentContent_CachePath(),
        Include_DocumentFile = IInclude_DocumentFile(),
        Include_DocumentFileVersion_Latest = IInclude_DocumentFileVersion_Latest(),
        Include_DocumentFolder = IInclude_DocumentFolder(),
        Include_CalendarEntry = IInclude_CalendarEntry(),
        Include_CalendarEntryRelatedMatter = IInclude_CalendarEntryRelatedMatter(),
        Include_CalendarEntryParticipatingContact = IInclude_CalendarEntryParticipatingContact(),
        Include_CalendarEntryParticipatingUser = IInclude_CalendarEntryParticipatingUser(),
        Include_CalendarEntryParticipatingEmailAddress = IInclude_CalendarEntryParticipatingEmailAddress(),
        Include_TaskEntry = IInclude_TaskEntry(),
        Include_TaskEntryAssignedToContact = IInclude_TaskEntryAssignedToContact(),
        Include_TaskEntryAssignedToUser = IInclude_TaskEntryAssignedToUser(),
        Include_TaskEntryRelatedMatter = IInclude_TaskEntryRelatedMatter(),
        Include_Communication = IInclude_Communication(),
        Include_CommunicationParticipatingEmailAddress = IInclude_CommunicationParticipatingEmailAddress(),
        Include_CommunicationParticipatingContact = IInclude_CommunicationParticipatingContact(),
        Include_CommunicationRelatedContact = IInclude_CommunicationRelatedContact(),
        Include_CommunicationRelatedMatter = IInclude_CommunicationRelatedMatter(),
        Include_CommunicationRelatedDocumentFile = IInclude_CommunicationRelatedDocumentFile(),

        Detect_MatterClient_When_OnlyOneContactIsLinked = IDetect_MatterClient_When_OnlyOneContactIsLinked(),
        Detect_MatterClient_When_ContactHasRole = IDetect_MatterClient_When_ContactHasRole()
      };
      // Returned to the caller without further checks.
      return Result;
    }
  }
}
