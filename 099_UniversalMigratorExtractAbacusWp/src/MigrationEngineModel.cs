// usings
using System;
using System.Collections.Immutable;
using PostSharp.Extensions;
using PostSharp.Patterns.Model;
using UniversalMigrator.Agents;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Abacus.Wpf;

/// <summary>
/// Represents a <c>MigrationEngineModel</c> class with extensions.
/// </summary>
[NotifyPropertyChanged]
public class MigrationEngineModel : ExtractorDataModel
{
	/// <summary>
	/// Gets the AppName.
	/// </summary>
	protected override string AppName => "Abacus";

	/// <summary>
	/// Converts this to a new MigrationEngineOptions.
	/// </summary>
	/// <returns>The conversion result.</returns>
	public MigrationEngineOptions ToOptions()
	{
		// Each call builds a separate options object from the current model state, so later setter
		// calls on this model do not change an options object that was already returned.
		MigrationEngineOptions options = new MigrationEngineOptions();
		// The engine licence is copied straight from a member, while most of the settings that
		// follow are taken from the base class's I-prefixed methods.
		options.License_Engine = License_Engine;
		options.Include_OutputLog_CachePath = IInclude_OutputLog_CachePath();
		options.Project_Create = IProject_Create();
		options.Project_Database = IProject_Database();
		options.Target_Database = ITarget_Database();
		options.Target_TimeZone = IInclude_TargetTimeZone();
		options.Include_User = IInclude_User();
		options.Include_ContactCategory = IInclude_ContactCategory();
		options.Include_ContactCategoryParticipatingContact = IInclude_ContactCategoryParticipatingContact();
		options.Include_Contact = IInclude_Contact();
		options.Include_ContactNote = IInclude_ContactNote();
		options.Include_ContactRelatedContact = IInclude_ContactRelatedContact();
		options.Include_ContactEmailAddress = IInclude_ContactEmailAddress();
		options.Include_ContactPhoneNumber = IInclude_ContactPhoneNumber();
		options.Include_ContactPostalAddress = IInclude_ContactPostalAddress();
		options.Include_ContactWebAddress = IInclude_ContactWebAddress();
		options.Include_ContactCustomFieldDefinition = IInclude_ContactCustomFieldDefinition();
		options.Include_ContactCustomFieldValue = IInclude_ContactCustomFieldValue();
		options.Include_PracticeArea = IInclude_PracticeArea();
		options.Include_Matter = IInclude_Matter();
		options.Include_MatterNote = IInclude_MatterNote();
		options.Include_MatterParticipatingUser = IInclude_MatterParticipatingUser();
		options.Include_MatterParticipatingContact = IInclude_MatterParticipatingContact();
		options.Include_MatterCustomFieldDefinition = IInclude_MatterCustomFieldDefinition();
		options.Include_MatterCustomFieldValue = IInclude_MatterCustomFieldValue();
		options.Include_CalendarEntryCategory = IInclude_CalendarEntryCategory();
		options.Include_CalendarEntry = IInclude_CalendarEntry();
		options.Include_CalendarEntryParticipatingContact = IInclude_CalendarEntryParticipatingContact();
		options.Include_CalendarEntryParticipatingUser = IInclude_CalendarEntryParticipatingUser();
		options.Include_CalendarEntryCategoryParticipatingCalendarEntry = IInclude_CalendarEntryCategoryParticipatingCalendarEntry();
		options.Include_CalendarEntryRelatedContact = IInclude_CalendarEntryRelatedContact();
		options.Include_CalendarEntryRelatedMatter = IInclude_CalendarEntryRelatedMatter();
		options.Include_Communication = IInclude_Communication();
		options.Include_CommunicationRelatedMatter = IInclude_CommunicationRelatedMatter();
		options.Include_CommunicationRelatedDocumentFile = IInclude_CommunicationRelatedDocumentFile();
		options.Include_CommunicationParticipatingEmailAddress = IInclude_CommunicationParticipatingEmailAddress();
		options.Include_TaskEntry = IInclude_TaskEntry();
		options.Include_TaskEntryAssignedToUser = IInclude_TaskEntryAssignedToUser();
		options.Include_TaskEntryRelatedContact = IInclude_TaskEntryRelatedContact();
		options.Include_TaskEntryRelatedMatter = IInclude_TaskEntryRelatedMatter();
		options.Include_DocumentCategory = IInclude_DocumentCategory();
		options.Include_DocumentFile = IInclude_DocumentFile();
		options.Include_DocumentFileVersion_Latest = IInclude_DocumentFileVersion_Latest();
		options.Include_DocumentFileVersionNote = IInclude_DocumentFileVersionNote();
		options.Include_DocumentContent_RootPath = IInclude_DocumentContent_RootPath();
		// Enabled is always true here, so only Value carries the user's choice; for a new model
		// that is Convert_Event_To_CalendarEntry.Default, taken from the field initializer further
		// down.
		options.Convert_Event_To_CalendarEntry = new Convert_Event_To_CalendarEntry
		{
			Enabled = true,
			Value = Convert_Events_To_CalendarEntries,
		};
		// Set up the same way as the calendar conversion: always enabled, with Value coming from
		// Convert_Events_To_TaskEntries, which starts at Convert_Event_To_TaskEntry.Default.
		options.Convert_Event_To_TaskEntry = new Convert_Event_To_TaskEntry
		{
			Enabled = true,
			Value = Convert_Events_To_TaskEntries,
		};
		// The three client-detection settings come from base class methods, so their results
		// depend on base class state rather than on the client fields declared in this class.
		options.Detect_MatterClient_When_OnlyOneContactIsLinked = IDetect_MatterClient_When_OnlyOneContactIsLinked();
		options.Detect_MatterClient_When_ContactHasRole = IDetect_MatterClient_When_ContactHasRole();
		options.Detect_MatterClient_When_ContactHasCategory = IDetect_MatterClient_When_ContactHasCategory();
		return options;
	}

	/// <summary>
	/// Starting from the options type's own Default means a new model gives the same calendar
	/// conversion as an options object left at its default.
	/// </summary>
	private RecordTypeConversion convert_Events_To_CalendarEntries = Convert_Event_To_CalendarEntry.Default;

	/// <summary>
	/// Gets or sets how events are converted to calendar entries.
	/// </summary>
	public RecordTypeConversion Convert_Events_To_CalendarEntries
	{
		get { return convert_Events_To_CalendarEntries; }
		set { convert_Events_To_CalendarEntries = value; }
	}

	/// <summary>
	/// Follows the calendar field's pattern: a new model starts with the task options type's
	/// Default conversion.
	/// </summary>
	private RecordTypeConversion convert_Events_To_TaskEntries = Convert_Event_To_TaskEntry.Default;

	/// <summary>
	/// Gets or sets how events are converted to task entries.
	/// </summary>
	public RecordTypeConversion Convert_Events_To_TaskEntries
	{
		get { return convert_Events_To_TaskEntries; }
		set { convert_Events_To_TaskEntries = value; }
	}

	/// <summary>
	/// Off until a caller sets it.
	/// </summary>
	private bool include_CalendarEntry_Always = false;

	/// <summary>
	/// Gets or sets a value indicating whether to include calendar entry always.
	/// </summary>
	public bool Include_CalendarEntry_Always
	{
		get { return include_CalendarEntry_Always; }
		set { include_CalendarEntry_Always = value; }
	}

	/// <summary>
	/// Off until a caller sets it, like the calendar flag above.
	/// </summary>
	private bool include_TaskEntry_Always = false;

	/// <summary>
	/// Gets or sets a value indicating whether to include task entry always.
	/// </summary>
	public bool Include_TaskEntry_Always
	{
		get { return include_TaskEntry_Always; }
		set { include_TaskEntry_Always = value; }
	}

	/// <summary>
	/// The role filter starts enabled, so Include_Clients_Roles returns the default role text
	/// without any setup.
	/// </summary>
	private bool include_Clients_Roles_Enabled = true;

	/// <summary>
	/// The type filter also starts enabled, in the same way.
	/// </summary>
	private bool include_Clients_Types_Enabled = true;

	/// <summary>
	/// Starts true and can only be changed through the init accessor below.
	/// </summary>
	private bool include_Clients_SingleIsClient = true;

	/// <summary>
	/// The raw text for role names; the default holds a single name, Client. Include_Clients_Roles
	/// splits it into separate names.
	/// </summary>
	private string include_Clients_Roles = "Client";

	/// <summary>
	/// The public Include_Clients_Roles_Values property reads and writes the field only through
	/// this helper and its setter pair.
	/// </summary>
	private string Include_Clients_Roles_get() => include_Clients_Roles;

	private void Include_Clients_Roles_set(string value) => include_Clients_Roles = value;

	[IgnoreValues]
	public string Include_Clients_Roles_Values
	{
		get { return Include_Clients_Roles_get(); }
		set { Include_Clients_Roles_set(value); }
	}

	/// <summary>
	/// The raw text for type names, kept apart from the role text; it also defaults to Client.
	/// </summary>
	private string include_Clients_Types = "Client";

	/// <summary>
	/// Same helper pattern as the role text: the public property routes through these private
	/// methods.
	/// </summary>
	private string Include_Clients_Types_get() => include_Clients_Types;

	private void Include_Clients_Types_set(string value) => include_Clients_Types = value;

	[IgnoreValues]
	public string Include_Clients_Types_Values
	{
		get { return Include_Clients_Types_get(); }
		set { Include_Clients_Types_set(value); }
	}

	/// <summary>
	/// Gets or sets a value indicating whether to include clients roles enabled.
	/// </summary>
	public bool Include_Clients_Roles_Enabled
	{
		get { return include_Clients_Roles_Enabled; }
		set { include_Clients_Roles_Enabled = value; }
	}

	/// <summary>
	/// Gets or sets a value indicating whether to include clients types enabled.
	/// </summary>
	public bool Include_Clients_Types_Enabled
	{
		get { return include_Clients_Types_Enabled; }
		set { include_Clients_Types_Enabled = value; }
	}

	/// <summary>
	/// Gets or sets a value indicating whether to include clients single is client.
	/// </summary>
	public bool Include_Clients_SingleIsClient
	{
		get { return include_Clients_SingleIsClient; }
		// Because this accessor is init rather than set, the flag can be changed only in a
		// constructor or an object initializer, unlike the other flags in this class.
		init { include_Clients_SingleIsClient = value; }
	}

	/// <summary>
	/// Include clients roles.
	/// </summary>
	/// <returns>The client role names.</returns>
	public ImmutableArray<string> Include_Clients_Roles()
	{
		// When the filter is disabled the stored text is ignored but kept, so enabling the filter
		// again brings back the earlier names without retyping them.
		if (!Include_Clients_Roles_Enabled) { return ImmutableArray<string>.Empty; }
		// The text is split with SplitLine, dropping empty pieces through RemoveEmptyEntries, then
		// filtered by WhereIsNotBlank and frozen into an immutable array. With the default text
		// this gives a one-element array holding Client.
		return Include_Clients_Roles_Values.SplitLine(StringSplitOptions.RemoveEmptyEntries).WhereIsNotBlank().ToImmutableArray();
	}

	/// <summary>
	/// Include clients types.
	/// </summary>
	/// <returns>The client type names.</returns>
	public ImmutableArray<string> Include_Clients_Types()
	{
		// When disabled, this returns an empty array no matter what the type text holds.
		if (!Include_Clients_Types_Enabled) { return ImmutableArray<string>.Empty; }
		// Uses the same split, filter and freeze steps as the role list, so type names are parsed
		// exactly like role names.
		return Include_Clients_Types_Values.SplitLine(StringSplitOptions.RemoveEmptyEntries).WhereIsNotBlank().ToImmutableArray();
	}
}
