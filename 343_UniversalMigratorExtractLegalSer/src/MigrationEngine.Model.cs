/*
 * Holds the editable settings for extracting from LegalServer and turns them into a migration
 * options object. The login model and the cabinet list and selection live here for binding, and
 * PostSharp's NotifyPropertyChanged aspect raises change notifications when these properties
 * change. ToOptions reads the inherited license, project and include settings, plus the login
 * model's API clients, at the moment it is called.
 */
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using PostSharp.Extensions;
using PostSharp.Patterns.Model;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LegalServer;
using UniversalMigrator.Connectivity.LegalServer.Wpf;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.LegalServer.Wpf;

[NotifyPropertyChanged]
public class MigrationEngineModel : ExtractorDataModel
{
	/// <summary>
	/// Name the base class uses for this extractor's target application.
	/// </summary>
	protected override string AppName => "LegalServer";

	/// <summary>
	/// Get-only, so bindings keep the same login model for the model's whole lifetime; only its
	/// contents change.
	/// </summary>
	public LoginDataModel Authorization { get; } = new LoginDataModel();

	/// <summary>
	/// Starts empty and is never replaced, so the list is filled and cleared in place and bound
	/// views see every change.
	/// </summary>
	public ObservableCollection<Authorization_AccountId> Authorization_Cabinet_Options { get; } = [];

	public Authorization_AccountId? Authorization_Cabinet_Selected { get; set; }

	/// <summary>
	/// Shares the backing value of Authorization_Cabinet_Selected and adds only the attribute on
	/// its setter. Code bound to this property and code setting Authorization_Cabinet_Selected
	/// directly may therefore treat a null value differently.
	/// </summary>
	public Authorization_AccountId? Authorization_Cabinet_Selected_Ui
	{
		get => Authorization_Cabinet_Selected;
		[IgnoreNull]
		set => Authorization_Cabinet_Selected = value;
	}

	/// <summary>
	/// Builds a new options object on each call. ToImmutableArray copies the current API clients,
	/// so later edits to the login model do not reach options already built. The API client setting
	/// is always marked enabled, and each include flag is taken from the matching inherited method
	/// at call time.
	/// </summary>
	public MigrationEngineOptions ToOptions() =>
		new()
		{
			License_Engine = License_Engine,

			Include_OutputLog_CachePath = IInclude_OutputLog_CachePath(),
			Project_Database = IProject_Database(),
			Project_Create = IProject_Create(),

			Authorization_ApiClients = new Authorization_ApiClients<ApiClient>
			{
				Enabled = true,
				Value = Authorization.Authorization_ApiClients.ToImmutableArray(),
			},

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
			Include_MatterCustomFieldPreset = IInclude_MatterCustomFieldPreset(),
			Include_MatterCustomFieldValue = IInclude_MatterCustomFieldValue(),

			Include_CalendarEntryCategory = IInclude_CalendarEntryCategory(),
			Include_CalendarEntryCategoryParticipatingCalendarEntry = IInclude_CalendarEntryCategoryParticipatingCalendarEntry(),
			Include_CalendarEntry = IInclude_CalendarEntry(),
			Include_CalendarEntryNote = IInclude_CalendarEntryNote(),
			Include_CalendarEntryParticipatingUser = IInclude_CalendarEntryParticipatingUser(),
			Include_CalendarEntryRelatedMatter = IInclude_CalendarEntryRelatedMatter(),

			Include_TaskEntryCategory = IInclude_TaskEntryCategory(),
			Include_TaskEntryCategoryParticipatingTaskEntry = IInclude_TaskEntryCategoryParticipatingTaskEntry(),
			Include_TaskEntry = IInclude_TaskEntry(),
			Include_TaskEntryNote = IInclude_TaskEntryNote(),
			Include_TaskEntryAssignedToUser = IInclude_TaskEntryAssignedToUser(),
			Include_TaskEntryRelatedContact = IInclude_TaskEntryRelatedContact(),
			Include_TaskEntryRelatedMatter = IInclude_TaskEntryRelatedMatter(),

			Include_DocumentCategory = IInclude_DocumentCategory(),
			Include_DocumentFile = IInclude_DocumentFile(),
			Include_DocumentFileNote = IInclude_DocumentFileNote(),
			Include_DocumentFileVersion_Latest = IInclude_DocumentFileVersion_Latest(),
			Include_DocumentContent_CachePath = IInclude_DocumentContent_CachePath(),
		};
}
