/*
 * Holds the options of an Abacus extraction run as one mutable record, with one property per
 * option, and starts a run from them. InvokeAsync builds a new MigrationEngine, passes it this
 * record and the caller's logger and token, and returns the engine's stream of output objects. The
 * engine reads the selection straight from these properties. Running the same options twice builds
 * two engines that share no engine state.
 */
using Framework;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Abacus;

/// <summary>
/// Each Include_ property selects one kind of record to extract, the Convert_ properties how an
/// event becomes a calendar or task entry, and the Detect_ properties how a matter's client is
/// found among its linked contacts.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// No property has an initializer, so each keeps its type's default until it is assigned. The
	/// accessors are set, not init, so a caller can change a value after construction. The engine
	/// gets this same instance, not a copy.
	/// </summary>
	public Include_User Include_User { get; set; }
	public Include_ContactCategory Include_ContactCategory { get; set; }
	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; set; }
	public Include_Contact Include_Contact { get; set; }
	public Include_ContactNote Include_ContactNote { get; set; }
	public Include_ContactRelatedContact Include_ContactRelatedContact { get; set; }
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; set; }
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; set; }
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; set; }
	public Include_ContactWebAddress Include_ContactWebAddress { get; set; }
	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; set; }
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; set; }
	public Include_PracticeArea Include_PracticeArea { get; set; }
	public Include_Matter Include_Matter { get; set; }
	public Include_MatterNote Include_MatterNote { get; set; }
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; set; }
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; set; }
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; set; }
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; set; }
	public Include_CalendarEntryCategory Include_CalendarEntryCategory { get; set; }
	public Include_CalendarEntry Include_CalendarEntry { get; set; }
	public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { get; set; }
	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; set; }
	public Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { get; set; }
	public Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact { get; set; }
	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; set; }
	/// <summary>
	/// The Communication options follow the same pattern as the others: one option for the records
	/// themselves, then one for each kind of link, to matters, document files and e-mail addresses.
	/// </summary>
	public Include_Communication Include_Communication { get; set; }
	public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { get; set; }
	public Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { get; set; }
	public Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { get; set; }
	public Include_TaskEntry Include_TaskEntry { get; set; }
	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; set; }
	public Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { get; set; }
	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; set; }
	/// <summary>
	/// The document options cover categories, files, only the latest version of each file, notes on
	/// versions, and the root path of their content, each as a separate property.
	/// </summary>
	public Include_DocumentCategory Include_DocumentCategory { get; set; }
	public Include_DocumentFile Include_DocumentFile { get; set; }
	public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { get; set; }
	public Include_DocumentFileVersionNote Include_DocumentFileVersionNote { get; set; }
	public Include_DocumentContent_RootPath Include_DocumentContent_RootPath { get; set; }
	/// <summary>
	/// The two Convert_ options are set independently of each other; this record does not make them
	/// exclusive.
	/// </summary>
	public Convert_Event_To_CalendarEntry Convert_Event_To_CalendarEntry { get; set; }
	public Convert_Event_To_TaskEntry Convert_Event_To_TaskEntry { get; set; }
	/// <summary>
	/// The three Detect_ options are also independent properties, and any combination of them can
	/// be set at once.
	/// </summary>
	public Detect_MatterClient_When_OnlyOneContactIsLinked Detect_MatterClient_When_OnlyOneContactIsLinked { get; set; }
	public Detect_MatterClient_When_ContactHasRole Detect_MatterClient_When_ContactHasRole { get; set; }
	public Detect_MatterClient_When_ContactHasCategory Detect_MatterClient_When_ContactHasCategory { get; set; }

	/// <summary>
	/// Returns a lazy async sequence: a new engine runs these options when it is enumerated.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
	{
		// The arguments are passed by name, and Options receives this instance itself, so the
		// engine sees the values as they stand when it reads them.
		return new MigrationEngine().InvokeAsync(Options: this, Logger: Logger, Token: Token);
	}
}
