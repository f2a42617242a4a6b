/*
 * Holds the CasePeer extractor's bindable settings and turns them into a MigrationEngineOptions
 * snapshot. ToOptions copies License_Engine directly, takes each other setting from an inherited
 * I-prefixed method, and builds the API client list from Authorization. The client list is copied
 * into an ImmutableArray, so edits made to Authorization after ToOptions returns do not reach
 * options already built.
 */
using System.Collections.Immutable;
using PostSharp.Patterns.Model;
using UniversalMigrator.Connectivity.CasePeer.Wpf;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.CasePeer.Wpf;
/// <summary>
/// The PostSharp aspect raises PropertyChanged when properties change, so bindings see updates
/// without hand-written notification code.
/// </summary>
[NotifyPropertyChanged]
public class MigrationEngineModel : ExtractorDataModel
{	
	/// <summary>
	/// nameof yields the plain identifier "CasePeer", so renaming that symbol changes this value
	/// too.
	/// </summary>
	protected override string AppName => nameof(CasePeer);
	/// <summary>
	/// Created once with the model and never replaced, so bindings to it and to its client list
	/// stay attached to the same instance.
	/// </summary>
	public LoginDataModel Authorization { get; } = new();
	public MigrationEngineOptions ToOptions()
	{
		// Authorization_ApiClients is always marked enabled. Its value passes the current client
		// list through WhereIsNotNull and copies the result into an immutable array, so an empty
		// list still gives an enabled, empty array.
		return new MigrationEngineOptions
		{
			License_Engine = License_Engine,
			Include_OutputLog_CachePath = IInclude_OutputLog_CachePath(),
			Project_Database = IProject_Database(),
			Project_Create = IProject_Create(),
			Authorization_ApiClients = new()
			{
				Enabled = true,
				Value = Authorization
					.Authorization_ApiClients
					.WhereIsNotNull()
					.ToImmutableArray()
			},
			Concurrent_Http_Requests = IConcurrent_Http_Requests(),
			Include_User = IInclude_User(),
			Include_ContactCategory = IInclude_ContactCategory(),
			Include_ContactCategoryParticipatingContact = IInclude_ContactCategoryParticipatingContact(),
			Include_Contact = IInclude_Contact(),
			Include_ContactNote = IInclude_ContactNote(),
			Include_ContactEmailAddress = IInclude_ContactEmailAddress(),
			Include_ContactPhoneNumber = IInclude_ContactPhoneNumber(),
			Include_ContactPostalAddress = IInclude_ContactPostalAddress(),
			Include_ContactWebAddress = IInclude_ContactWebAddress(),
			Include_ContactCustomFieldDefinition = IInclude_ContactCustomFieldDefinition(),
			Include_ContactCustomFieldPreset = IInclude_ContactCustomFieldPreset(),
			Include_ContactCustomFieldValue = IInclude_ContactCustomFieldValue(),
			Include_Matter = IInclude_Matter(),
			Include_MatterNote = IInclude_MatterNote(),
			Include_MatterParticipatingContact = IInclude_MatterParticipatingContact(),
			Include_MatterParticipatingUser = IInclude_MatterParticipatingUser(),
			Include_MatterCustomFieldDefinition = IInclude_MatterCustomFieldDefinition(),
			Include_MatterCustomFieldValue = IInclude_MatterCustomFieldValue(),
			Include_DocumentCategory = IInclude_DocumentCategory(),
			Include_DocumentFolder = IInclude_DocumentFolder(),
			Include_DocumentFile = IInclude_DocumentFile(),
			Include_DocumentFileNote = IInclude_DocumentFileNote(),
			Include_DocumentFileVersion = IInclude_DocumentFileVersion(),
			Include_DocumentContent_CachePath = IInclude_DocumentContent_CachePath(),
			Include_TaskEntry = IInclude_TaskEntry(),
			Include_TaskEntryAssignedToUser = IInclude_TaskEntryAssignedToUser(),
			Include_TaskEntryRelatedMatter = IInclude_TaskEntryRelatedMatter(),
			Include_Reminder = IInclude_Reminder(),
			Include_ReminderParticipatingUser = IInclude_ReminderParticipatingUser(),
			Include_ReminderRelatedTaskEntry = IInclude_ReminderRelatedTaskEntry(),
			Include_Tag = IInclude_Tag(),
			Include_TagRelatedDocumentFile = IInclude_TagRelatedDocumentFile(),
			Include_NoteCategory = IInclude_NoteCategory(),
			Include_NoteCategoryParticipatingMatterNote = IInclude_NoteCategoryParticipatingMatterNote(),
			Include_CustomObjectInstance = IInclude_CustomObjectInstance(),
			Filter_MatterIds_FromCsv = IFilter_MatterIds_FromCsv()
		};
	}
}
