/*
 * Holds the options of one PcLaw 2021 extraction run: the base record's settings plus one
 * Include_* section per kind of record, each an init-only property holding an instance of its own
 * section type. Every section starts as a new instance, so code that reads the options can use a
 * section's members without a null check even when the configuration leaves that section out.
 * InvokeAsync turns the options into a run: it hands this record, the logger and the token to a
 * newly made MigrationEngine and returns that engine's asynchronous sequence of objects as it is.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.PcLaw2021;

/// <summary>
/// The source database comes in Target_Database, the folder of the custom field group files in
/// Include_CustomFieldDefinition_RootPath; each Include_* section switches on what its agents
/// write.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// The sections are init-only, so once the record is built a caller that wants a different
	/// section makes a copy with a `with` expression rather than changing this one.
	/// </summary>
	public Include_ArInvoice Include_ArInvoice { get; init; } = new();
	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; } = new();
	public Include_CalendarEntry Include_CalendarEntry { get; init; } = new();
	public Include_CalendarEntryCategory Include_CalendarEntryCategory { get; init; } = new();
	public Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { get; init; } = new();
	public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { get; init; } = new();
	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; } = new();
	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; } = new();
	public Include_Communication Include_Communication { get; init; } = new();
	public Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { get; init; } = new();
	public Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { get; init; } = new();
	public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { get; init; } = new();
	public Include_Contact Include_Contact { get; init; } = new();
	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; } = new();
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; } = new();
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; } = new();
	public Include_ContactNote Include_ContactNote { get; init; } = new();
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; } = new();
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; } = new();
	public Include_ContactWebAddress Include_ContactWebAddress { get; init; } = new();
	/// <summary>
	/// Unlike its neighbours, this section is named for a path rather than for a kind of record,
	/// but it starts as a new default instance in the same way.
	/// </summary>
	public Include_CustomFieldDefinition_RootPath Include_CustomFieldDefinition_RootPath { get; init; } = new();
	public Include_DocumentCategory Include_DocumentCategory { get; init; } = new();
	public Include_ExpenseActivity Include_ExpenseActivity { get; init; } = new();
	public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; } = new();
	public Include_Matter Include_Matter { get; init; } = new();
	public Include_MatterCustomFieldCategory Include_MatterCustomFieldCategory { get; init; } = new();
	public Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition { get; init; } = new();
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; } = new();
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; } = new();
	public Include_MatterNote Include_MatterNote { get; init; } = new();
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; } = new();
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; } = new();
	public Include_MatterTrustAccountBalance Include_MatterTrustAccountBalance { get; init; } = new();
	public Include_PracticeArea Include_PracticeArea { get; init; } = new();
	public Include_TaskEntry Include_TaskEntry { get; init; } = new();
	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; } = new();
	public Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { get; init; } = new();
	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; } = new();
	public Include_TimeActivity Include_TimeActivity { get; init; } = new();
	public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; } = new();
	/// <summary>
	/// A new section needs its own type and a property here with the same `new()` default; without
	/// the default it starts null and breaks the rule that every section is present.
	/// </summary>
	public Include_User Include_User { get; init; } = new();

	/// <summary>
	/// Each call starts a fresh engine over these options.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
