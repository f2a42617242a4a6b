/*
 * Collects the settings of a JalmeVan extraction as a record of 47 section objects, one per
 * Include_* property, next to the members of the base record. Each section is created with its
 * parameterless constructor when the record is built. InvokeAsync hands this record, the logger
 * and the token to a new MigrationEngine and returns that engine's asynchronous stream without
 * wrapping it, so the engine gets every section from this one instance.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.JalmeVan;

/// <summary>
/// The source database comes in Target_Database; each Include_* section switches on what its
/// agent writes.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// The initializer runs only when the record is constructed, so a section that no object
	/// initializer sets is a fresh default instance, never null. A with expression skips the
	/// initializers and copies the existing reference, so the original and the copy then share one
	/// section object. Because the setter is init-only, the reference can't be replaced once
	/// construction ends, though the section object's own members are outside this record's
	/// control.
	/// </summary>
	public Include_CalendarEntry Include_CalendarEntry { get; init; } = new();
	public Include_CalendarEntryCategory Include_CalendarEntryCategory { get; init; } = new();
	public Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { get; init; } = new();
	public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { get; init; } = new();
	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; } = new();
	public Include_Communication Include_Communication { get; init; } = new();
	public Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { get; init; } = new();
	public Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { get; init; } = new();
	public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { get; init; } = new();
	public Include_Contact Include_Contact { get; init; } = new();
	public Include_ContactCategory Include_ContactCategory { get; init; } = new();
	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; } = new();
	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; } = new();
	public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; } = new();
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; } = new();
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; } = new();
	public Include_ContactNote Include_ContactNote { get; init; } = new();
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; } = new();
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; } = new();
	public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; } = new();
	public Include_ContactWebAddress Include_ContactWebAddress { get; init; } = new();
	/// <summary>
	/// Every section has a type of its own, so the compiler rejects an attempt to assign one
	/// section's value to another. The suffixed names, such as this one and
	/// DocumentFileVersion_Latest, are used as they stand.
	/// </summary>
	public Include_CustomObjectDefinition_Name Include_CustomObjectDefinition_Name { get; init; } = new();
	public Include_DocumentCategory Include_DocumentCategory { get; init; } = new();
	public Include_DocumentFile Include_DocumentFile { get; init; } = new();
	public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { get; init; } = new();
	public Include_ExpenseActivity Include_ExpenseActivity { get; init; } = new();
	public Include_ExpenseActivityCustomFieldDefinition Include_ExpenseActivityCustomFieldDefinition { get; init; } = new();
	public Include_ExpenseActivityCustomFieldValue Include_ExpenseActivityCustomFieldValue { get; init; } = new();
	public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; } = new();
	public Include_Matter Include_Matter { get; init; } = new();
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; } = new();
	public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; } = new();
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; } = new();
	public Include_MatterNote Include_MatterNote { get; init; } = new();
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; } = new();
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; } = new();
	public Include_MatterStage Include_MatterStage { get; init; } = new();
	public Include_NoteCategory Include_NoteCategory { get; init; } = new();
	public Include_NoteCategoryParticipatingMatterNote Include_NoteCategoryParticipatingMatterNote { get; init; } = new();
	public Include_Office Include_Office { get; init; } = new();
	public Include_PracticeArea Include_PracticeArea { get; init; } = new();
	public Include_RateClass Include_RateClass { get; init; } = new();
	public Include_RateClassParticipatingUser Include_RateClassParticipatingUser { get; init; } = new();
	public Include_Reminder Include_Reminder { get; init; } = new();
	public Include_ReminderRelatedCalendarEntry Include_ReminderRelatedCalendarEntry { get; init; } = new();
	public Include_TestCode Include_TestCode { get; init; } = new();
	/// <summary>
	/// Synthesized record equality first compares the base record's members and then each of the 47
	/// sections through its type's default equality comparer. Two options records therefore match
	/// only when every section compares equal, and declaration order has no effect on the result.
	/// </summary>
	public Include_User Include_User { get; init; } = new();

	/// <summary>
	/// Each call starts a fresh engine over these options.
	/// </summary>
	public override IAsyncEnumerable<object?> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
