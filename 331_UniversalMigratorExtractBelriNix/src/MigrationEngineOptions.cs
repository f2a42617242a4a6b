/*
 * Holds the settings of one BelriNix extraction run and starts it. The connection settings come
 * from the target options base, and the record adds one section for each kind of packet or link
 * that can be written. Every section starts as a fresh default object, so a record made without
 * setting them still has each one. InvokeAsync hands the whole record, with the logger and token,
 * to a new MigrationEngine and returns its stream of results unchanged.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.BelriNix;

/// <summary>
/// The source database comes in Target_Database; each Include_* section switches on what its
/// agents write.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// Sections are init-only, so a run with different choices is made as a copy through a
	/// with-expression rather than by changing this record after it is built.
	/// </summary>
	public Include_CalendarEntry Include_CalendarEntry { get; init; } = new();
	public Include_CalendarEntryCategory Include_CalendarEntryCategory { get; init; } = new();
	public Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { get; init; } = new();
	public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { get; init; } = new();
	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; } = new();
	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; } = new();
	/// <summary>
	/// The communication itself and, separately, its contact and user participants, its document
	/// attachments and its related matter each have their own member here.
	/// </summary>
	public Include_Communication Include_Communication { get; init; } = new();
	public Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { get; init; } = new();
	public Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { get; init; } = new();
	public Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { get; init; } = new();
	public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { get; init; } = new();
	public Include_Contact Include_Contact { get; init; } = new();
	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; } = new();
	public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; } = new();
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; } = new();
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; } = new();
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; } = new();
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; } = new();
	public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; } = new();
	public Include_DocumentCategory Include_DocumentCategory { get; init; } = new();
	public Include_DocumentFile Include_DocumentFile { get; init; } = new();
	/// <summary>
	/// Of the document versions only the latest has a section; no other version section is listed
	/// in this record.
	/// </summary>
	public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { get; init; } = new();
	public Include_ExpenseActivity Include_ExpenseActivity { get; init; } = new();
	public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; } = new();
	public Include_FeeActivity Include_FeeActivity { get; init; } = new();
	/// <summary>
	/// Matters have the same trio of custom-field sections as contacts, definition, preset and
	/// value, and their participant sections keep contacts apart from users.
	/// </summary>
	public Include_Matter Include_Matter { get; init; } = new();
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; } = new();
	public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; } = new();
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; } = new();
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; } = new();
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; } = new();
	public Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { get; init; } = new();
	public Include_OfficeParticipatingUser Include_OfficeParticipatingUser { get; init; } = new();
	public Include_TaskEntry Include_TaskEntry { get; init; } = new();
	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; } = new();
	public Include_TaskEntryCategory Include_TaskEntryCategory { get; init; } = new();
	public Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry { get; init; } = new();
	public Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { get; init; } = new();
	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; } = new();
	public Include_TimeActivity Include_TimeActivity { get; init; } = new();
	public Include_User Include_User { get; init; } = new();
	public Include_UserCategory Include_UserCategory { get; init; } = new();
	/// <summary>
	/// Record equality compares every member, base members included, so two option sets are equal
	/// only when each pair of sections compares equal too.
	/// </summary>
	public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; } = new();

	/// <summary>
	/// Each call starts a fresh engine over these options.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
