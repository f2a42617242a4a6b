/*
 * Holds every setting of a Prevail extraction run: what TargetMigrationEngineOptionsBase supplies,
 * plus forty-six Include_* sections, one per kind of output record. InvokeAsync hands the whole
 * record to a new MigrationEngine and returns that engine's result stream as it is. Because this
 * is a record, two option objects are equal only when the base members and every section compare
 * equal. A with-expression gives a copy with some sections replaced.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Prevail;

/// <summary>
/// The source database comes in Target_Database; each Include_* section switches on what its
/// agent writes.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// Every section starts as a default-constructed instance, so it is never null unless a caller
	/// sets it to null. An object initializer that skips a section keeps that default.
	/// </summary>
	public Include_CalendarEntry Include_CalendarEntry { get; init; } = new();
	public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { get; init; } = new();
	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; } = new();
	/// <summary>
	/// The ...Participating... and ...Related... sections that follow a parent section are separate
	/// settings, and nothing in this record ties them to the parent's section.
	/// </summary>
	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; } = new();
	public Include_Communication Include_Communication { get; init; } = new();
	public Include_CommunicationParticipatingPhoneNumber Include_CommunicationParticipatingPhoneNumber { get; init; } = new();
	public Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { get; init; } = new();
	public Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { get; init; } = new();
	public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { get; init; } = new();
	public Include_Contact Include_Contact { get; init; } = new();
	/// <summary>
	/// Custom field definitions and values are separate sections, so this record lets a run take
	/// one without the other.
	/// </summary>
	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; } = new();
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; } = new();
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; } = new();
	public Include_ContactNote Include_ContactNote { get; init; } = new();
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; } = new();
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; } = new();
	public Include_ContactWebAddress Include_ContactWebAddress { get; init; } = new();
	public Include_Damage Include_Damage { get; init; } = new();
	public Include_DocumentCategory Include_DocumentCategory { get; init; } = new();
	/// <summary>
	/// Its type, like Include_DocumentFileVersion_Latest's, carries a suffix in its name. The
	/// Affinity options use an unsuffixed Include_DocumentFileVersion instead, so the two engines'
	/// sections are different types.
	/// </summary>
	public Include_DocumentContent_RootPath Include_DocumentContent_RootPath { get; init; } = new();
	public Include_DocumentFile Include_DocumentFile { get; init; } = new();
	public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { get; init; } = new();
	public Include_DocumentFolder Include_DocumentFolder { get; init; } = new();
	public Include_ExpenseActivity Include_ExpenseActivity { get; init; } = new();
	public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; } = new();
	public Include_FeeActivity Include_FeeActivity { get; init; } = new();
	public Include_FeeActivityTemplate Include_FeeActivityTemplate { get; init; } = new();
	public Include_Matter Include_Matter { get; init; } = new();
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; } = new();
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; } = new();
	public Include_MatterNote Include_MatterNote { get; init; } = new();
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; } = new();
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; } = new();
	public Include_MatterStage Include_MatterStage { get; init; } = new();
	public Include_Office Include_Office { get; init; } = new();
	public Include_PracticeArea Include_PracticeArea { get; init; } = new();
	public Include_TaskEntry Include_TaskEntry { get; init; } = new();
	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; } = new();
	public Include_TaskEntryCategory Include_TaskEntryCategory { get; init; } = new();
	public Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry { get; init; } = new();
	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; } = new();
	public Include_TimeActivity Include_TimeActivity { get; init; } = new();
	public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; } = new();
	public Include_User Include_User { get; init; } = new();
	public Include_UserCategory Include_UserCategory { get; init; } = new();
	/// <summary>
	/// This is the last section. A new kind of output needs another init property with a default
	/// here, because the engine receives this record whole and gets nothing else.
	/// </summary>
	public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; } = new();

	/// <summary>
	/// Each call starts a fresh engine over these options.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
