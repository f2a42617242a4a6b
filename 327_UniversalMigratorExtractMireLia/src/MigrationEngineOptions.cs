/*
 * Holds the settings for one extraction run and starts it. The base record supplies the target
 * database and time zone, and each Include_ property here covers one kind of record. InvokeAsync
 * gives the whole record to a new MigrationEngine, together with the logger and the cancellation
 * token, and passes the engine's asynchronous sequence back to the caller. Because these are
 * init-only properties on a record, a changed copy made with a with-expression still holds
 * references to the same include objects as the original.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.MireLia;

/// <summary>
/// Options for one extraction run: the target database and time zone of the base, and one include
/// for each kind of record that the agents bring over.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// Every include starts as a fresh default instance. Options built without setting any include
	/// therefore hold no nulls, and each kind of record uses its own include's default behaviour
	/// until a caller replaces it.
	/// </summary>
	public Include_CalendarEntry Include_CalendarEntry { get; init; } = new();

	public Include_CalendarEntryCategory Include_CalendarEntryCategory { get; init; } = new();

	public Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { get; init; } = new();

	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; } = new();

	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; } = new();

	public Include_Communication Include_Communication { get; init; } = new();

	public Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { get; init; } = new();

	public Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { get; init; } = new();

	public Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { get; init; } = new();

	public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { get; init; } = new();

	public Include_Contact Include_Contact { get; init; } = new();

	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; } = new();

	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; } = new();

	public Include_ContactNote Include_ContactNote { get; init; } = new();

	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; } = new();

	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; } = new();

	public Include_DocumentCategory Include_DocumentCategory { get; init; } = new();

	public Include_DocumentFile Include_DocumentFile { get; init; } = new();

	public Include_DocumentFileNote Include_DocumentFileNote { get; init; } = new();

	public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; } = new();

	public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { get; init; } = new();

	public Include_Matter Include_Matter { get; init; } = new();

	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; } = new();

	public Include_MatterNote Include_MatterNote { get; init; } = new();

	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; } = new();

	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; } = new();

	public Include_PracticeArea Include_PracticeArea { get; init; } = new();

	public Include_RateClass Include_RateClass { get; init; } = new();

	public Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { get; init; } = new();

	public Include_RateClassParticipatingUser Include_RateClassParticipatingUser { get; init; } = new();

	public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; } = new();

	public Include_User Include_User { get; init; } = new();

	public Include_TimeActivity Include_TimeActivity { get; init; } = new();

	/// <summary>
	/// StaticDataAgent takes an include of this type as a required member. It yields its fixed
	/// matter custom-field definitions only when that include's Includes_Parent check passes for
	/// the matter packet table. Otherwise it yields nothing.
	/// </summary>
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; } = new();
	/// <summary>
	/// Each call builds a fresh engine and hands it these options.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(Framework.ILogger Logger, CancellationToken Token)
		=> new MigrationEngine().InvokeAsync(this, Logger, Token);
}
