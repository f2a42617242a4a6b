/*
 * A bindable settings model for one extraction service that turns its sign-in form and switches
 * into a MigrationEngineOptions. PostSharp's NotifyPropertyChanged raises the change notifications
 * for its properties. ToOptions always enables the shard and the client list, and drops null
 * clients through WhereIsNotNull. Each Include_ option comes from the matching helper on the
 * model, such as IInclude_User; Include_DocumentContent comes from
 * IInclude_DocumentContent_CachePath. Authorization starts as a new LoginDataModel, and its setter
 * is private, so only this class can replace it.
 */
using CYNOVIA.Clio.Caching;
using PostSharp.Patterns.Model;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Clio.Wpf;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Clio.Wpf;

/// <summary>
/// Extraction settings for Clio, turned into engine options by ToOptions.
/// </summary>
[NotifyPropertyChanged]
public class MigrationEngineModel : ExtractorDataModel
{
	/// <summary>
	/// A fixed name for this extractor, replacing the one declared on ExtractorDataModel.
	/// </summary>
	protected override string AppName => "Clio";

	/// <summary>
	/// The sign-in form: the region signed in to and the clients the sign-ins produced.
	/// </summary>
	public LoginDataModel Authorization { get; private set; } = new();

	/// <summary>
	/// Builds a new options object on every call, from the clients signed in so far and the
	/// switches as they stand. Project creation is always on.
	/// </summary>
	public MigrationEngineOptions ToOptions()
	{
		// The spread copies the clients into a new array, so later sign-ins do not change options
		// already built.
		return new()
		{
			License_Engine = this.License_Engine,
			Include_OutputLog_CachePath = this.IInclude_OutputLog_CachePath(),
			Project_Database = this.IProject_Database(),
			Project_Create = this.IProject_Create(),
			Authorization_Shard = new Authorization_Shard<CYNOVIA.Clio.Http.Uris.Shard> { Enabled = true, Value = this.Authorization.Shard },
			Authorization_ApiClients = new Authorization_ApiClients<CachedApiClient>
			{
				Enabled = true,
				Value = [.. this.Authorization.Authorization_ApiClients.WhereIsNotNull()],
			},
			Include_Office = this.IInclude_Office(),
			Include_OfficeParticipatingUser = this.IInclude_OfficeParticipatingUser(),
			Include_User = this.IInclude_User(),
			Include_UserCategory = this.IInclude_UserCategory(),
			Include_UserCategoryParticipatingUser = this.IInclude_UserCategoryParticipatingUser(),
			Include_Contact = this.IInclude_Contact(),
			Include_ContactNote = this.IInclude_ContactNote(),
			Include_ContactPhoneNumber = this.IInclude_ContactPhoneNumber(),
			Include_ContactEmailAddress = this.IInclude_ContactEmailAddress(),
			Include_ContactPostalAddress = this.IInclude_ContactPostalAddress(),
			Include_ContactWebAddress = this.IInclude_ContactWebAddress(),
			Include_ContactSocialAddress = this.IInclude_ContactSocialAddress(),
			Include_ContactCustomFieldCategory = this.IInclude_ContactCustomFieldCategory(),
			Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition = this.IInclude_ContactCustomFieldCategoryParticipatingCustomFieldDefinition(),
			Include_ContactCustomFieldDefinition = this.IInclude_ContactCustomFieldDefinition(),
			Include_ContactCustomFieldPreset = this.IInclude_ContactCustomFieldPreset(),
			Include_ContactCustomFieldValue = this.IInclude_ContactCustomFieldValue(),
			Include_GlBankAccount = this.IInclude_GlBankAccount(),
			Include_ContactTrustAccountBalance = this.IInclude_ContactTrustAccountBalance(),
			Include_ContactRelatedContact = this.IInclude_ContactRelatedContact(),
			Include_PracticeArea = this.IInclude_PracticeArea(),
			Include_MatterStage = this.IInclude_MatterStage(),
			Include_Matter = this.IInclude_Matter(),
			Include_MatterParticipatingUser = this.IInclude_MatterParticipatingUser(),
			Include_MatterNote = this.IInclude_MatterNote(),
			Include_MatterTrustAccountBalance = this.IInclude_MatterTrustAccountBalance(),
			Include_MatterCustomFieldCategory = this.IInclude_MatterCustomFieldCategory(),
			Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition = this.IInclude_MatterCustomFieldCategoryParticipatingCustomFieldDefinition(),
			Include_MatterCustomFieldDefinition = this.IInclude_MatterCustomFieldDefinition(),
			Include_MatterCustomFieldPreset = this.IInclude_MatterCustomFieldPreset(),
			Include_MatterCustomFieldValue = this.IInclude_MatterCustomFieldValue(),
			Include_MatterParticipatingContact = this.IInclude_MatterParticipatingContact(),
			Include_Communication = this.IInclude_Communication(),
			Include_CommunicationParticipatingContact = this.IInclude_CommunicationParticipatingContact(),
			Include_CommunicationParticipatingUser = this.IInclude_CommunicationParticipatingUser(),
			Include_CommunicationRelatedMatter = this.IInclude_CommunicationRelatedMatter(),
			Include_CommunicationRelatedDocumentFile = this.IInclude_CommunicationRelatedDocumentFile(),
			Include_CalendarEntry = this.IInclude_CalendarEntry(),
			Include_CalendarEntryCategoryParticipatingCalendarEntry = this.IInclude_CalendarEntryCategoryParticipatingCalendarEntry(),
			Include_CalendarEntryRelatedMatter = this.IInclude_CalendarEntryRelatedMatter(),
			Include_CalendarEntryParticipatingContact = this.IInclude_CalendarEntryParticipatingContact(),
			Include_CalendarEntryParticipatingUser = this.IInclude_CalendarEntryParticipatingUser(),
			Include_CalendarEntryCategory = this.IInclude_CalendarEntryCategory(),
			Include_DocumentFile = this.IInclude_DocumentFile(),
			Include_DocumentFileVersion = this.IInclude_DocumentFileVersion(),
			Include_DocumentFileVersionNote = this.IInclude_DocumentFileVersionNote(),
			Include_DocumentContent = this.IInclude_DocumentContent_CachePath(),
			Include_DocumentFolder = this.IInclude_DocumentFolder(),
			Include_DocumentCategory = this.IInclude_DocumentCategory(),
			Include_DocumentFileCustomFieldDefinition = this.IInclude_DocumentFileCustomFieldDefinition(),
			Include_DocumentFileCustomFieldValue = this.IInclude_DocumentFileCustomFieldValue(),
			Include_ArInvoice = this.IInclude_ArInvoice(),
			Include_ArInvoiceRelatedContact = this.IInclude_ArInvoiceRelatedContact(),
			Include_ArInvoiceRelatedMatter = this.IInclude_ArInvoiceRelatedMatter(),
			Include_ArPayment = this.IInclude_ArPayment(),
			Include_ArPaymentAllocation = this.IInclude_ArPaymentAllocation(),
			Include_Reminder = this.IInclude_Reminder(),
			Include_ReminderParticipatingUser = this.IInclude_ReminderParticipatingUser(),
			Include_ReminderParticipatingContact = this.IInclude_ReminderParticipatingContact(),
			Include_ReminderParticipatingEmailAddress = this.IInclude_ReminderParticipatingEmailAddress(),
			Include_ReminderRelatedTaskEntry = this.IInclude_ReminderRelatedTaskEntry(),
			Include_ReminderRelatedCalendarEntry = this.IInclude_ReminderRelatedCalendarEntry(),
			Include_TimeActivityTemplate = this.IInclude_TimeActivityTemplate(),
			Include_ExpenseActivityTemplate = this.IInclude_ExpenseActivityTemplate(),
			Include_FeeActivityTemplate = this.IInclude_FeeActivityTemplate(),
			Include_TimeActivity = this.IInclude_TimeActivity(),
			Include_ExpenseActivity = this.IInclude_ExpenseActivity(),
			Include_FeeActivity = this.IInclude_FeeActivity(),
			Include_TaskEntryCategory = this.IInclude_TaskEntryCategory(),
			Include_TaskEntryCategoryParticipatingTaskEntry = this.IInclude_TaskEntryCategoryParticipatingTaskEntry(),
			Include_TaskEntry = this.IInclude_TaskEntry(),
			Include_TaskEntryRelatedMatter = this.IInclude_TaskEntryRelatedMatter(),
			Include_TaskEntryAssignedToContact = this.IInclude_TaskEntryAssignedToContact(),
			Include_TaskEntryAssignedToUser = this.IInclude_TaskEntryAssignedToUser(),
			Include_TextSnippet = this.IInclude_TextSnippet(),
			Include_TextSnippetAssignedToUser = this.IInclude_TextSnippetAssignedToUser(),
			Include_RateClass = this.IInclude_RateClass(),
			Include_RateClassParticipatingUser = this.IInclude_RateClassParticipatingUser(),
			Include_RateClassAssignedToMatter = this.IInclude_RateClassAssignedToMatter(),
			Include_CustomObjectDefinition = this.IInclude_CustomObjectDefinition(),
			Include_CustomObjectInstance = this.IInclude_CustomObjectInstance(),
			Include_CustomObjectInstanceRelatedContact = this.IInclude_CustomObjectInstanceRelatedContact(),
			Include_CustomObjectInstanceRelatedMatter = this.IInclude_CustomObjectInstanceRelatedMatter(),
			Include_Tag = this.IInclude_Tag(),
			Include_TagRelatedContact = this.IInclude_TagRelatedContact(),
			Include_TagRelatedMatter = this.IInclude_TagRelatedMatter(),
			Include_Error = this.IInclude_Error(),
		};
	}
}
