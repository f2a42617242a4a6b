/*
 * Holds the settings for a TrialWorks extraction run: one nullable switch for each kind of record,
 * added to what the base options record carries, and an entry point that hands this whole object
 * to a new MigrationEngine. Every property is init-only, so callers set the switches when they
 * create the object. They then enumerate InvokeAsync to get the engine's output as it streams.
 */
using Framework;

namespace UniversalMigrator.Extract.TrialWorks;

/// <summary>
/// The source database comes in Target_Database; each Include_ switch left null turns that record
/// kind off.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// Because this is a record with init-only properties, a variant of these options is made with
	/// a with expression, which copies every switch and changes only the ones it names.
	/// </summary>
	public Include_User? Include_User { get; init; }
	public Include_Office? Include_Office { get; init; }
	public Include_PracticeArea? Include_PracticeArea { get; init; }
	public Include_ContactCategory? Include_ContactCategory { get; init; }
	public Include_ContactCategoryParticipatingContact? Include_ContactCategoryParticipatingContact { get; init; }
	public Include_Contact? Include_Contact { get; init; }
	public Include_ContactNote? Include_ContactNote { get; init; }
	public Include_ContactPhoneNumber? Include_ContactPhoneNumber { get; init; }
	public Include_ContactEmailAddress? Include_ContactEmailAddress { get; init; }
	public Include_ContactPostalAddress? Include_ContactPostalAddress { get; init; }
	public Include_ContactWebAddress? Include_ContactWebAddress { get; init; }
	/// <summary>
	/// This is the switch type that StaticDataAgent takes and queries through Includes_Parent. That
	/// agent emits a contact or case custom field definition when either this switch or
	/// Include_MatterCustomFieldDefinition accepts the definition's parent.
	/// </summary>
	public Include_ContactCustomFieldDefinition? Include_ContactCustomFieldDefinition { get; init; }
	public Include_ContactCustomFieldValue? Include_ContactCustomFieldValue { get; init; }
	public Include_MatterStage? Include_MatterStage { get; init; }
	public Include_Matter? Include_Matter { get; init; }
	/// <summary>
	/// This is the switch type that MatterNoteAgent_Note is built over. That agent produces one
	/// note packet for the case and one for the intake that each note row points to.
	/// </summary>
	public Include_MatterNote? Include_MatterNote { get; init; }
	public Include_MatterParticipatingContact? Include_MatterParticipatingContact { get; init; }
	public Include_MatterParticipatingUser? Include_MatterParticipatingUser { get; init; }
	public Include_OfficeParticipatingMatter? Include_OfficeParticipatingMatter { get; init; }
	/// <summary>
	/// This is the second switch that StaticDataAgent checks alongside
	/// Include_ContactCustomFieldDefinition, before it emits the fixed list of definitions.
	/// </summary>
	public Include_MatterCustomFieldDefinition? Include_MatterCustomFieldDefinition { get; init; }
	public Include_MatterCustomFieldValue? Include_MatterCustomFieldValue { get; init; }
	public Include_TaskEntry? Include_TaskEntry { get; init; }
	public Include_TaskEntryAssignedToUser? Include_TaskEntryAssignedToUser { get; init; }
	public Include_TaskEntryRelatedMatter? Include_TaskEntryRelatedMatter { get; init; }
	public Include_CalendarEntry? Include_CalendarEntry { get; init; }
	public Include_CalendarEntryParticipatingUser? Include_CalendarEntryParticipatingUser { get; init; }
	public Include_CalendarEntryRelatedMatter? Include_CalendarEntryRelatedMatter { get; init; }
	public Include_Communication? Include_Communication { get; init; }
	public Include_CommunicationRelatedContact? Include_CommunicationRelatedContact { get; init; }
	public Include_CommunicationRelatedDocumentFile? Include_CommunicationRelatedDocumentFile { get; init; }
	public Include_CommunicationRelatedMatter? Include_CommunicationRelatedMatter { get; init; }
	public Include_CommunicationParticipatingEmailAddress? Include_CommunicationParticipatingEmailAddress { get; init; }
	public Include_DocumentCategory? Include_DocumentCategory { get; init; }
	public Include_DocumentFolder? Include_DocumentFolder { get; init; }
	public Include_DocumentFile? Include_DocumentFile { get; init; }
	public Include_DocumentFileVersion_Latest? Include_DocumentFileVersion_Latest { get; init; }
	public Include_TimeActivity? Include_TimeActivity { get; init; }
	public Include_ExpenseActivity? Include_ExpenseActivity { get; init; }
	public Include_UnmappedRelationship? Include_UnmappedRelationship { get; init; }

	/// <summary>
	/// Each call starts a fresh engine over these options.
	/// </summary>
	public override IAsyncEnumerable<object?> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
