/*
 * Carries the settings of one extraction from the legacy database: the target options inherited
 * from the base record, plus one nullable switch for each record kind. InvokeAsync hands the whole
 * record, together with the caller's logger and cancellation token, to a new MigrationEngine and
 * returns that engine's asynchronous stream of results. The engine reads its settings from this
 * record.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Galvinor;

/// <summary>
/// The source database comes in Target_Database; each Include_ switch left null turns that record
/// kind off.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// Every switch is init-only, so the record kinds are fixed once the record is built. A run
	/// with other switches needs a copy made with a with-expression, which leaves this instance
	/// unchanged. Because this is a record, two option sets with equal values also compare equal.
	/// </summary>
	public Include_User? Include_User { get; init; }
	public Include_Office? Include_Office { get; init; }
	public Include_PracticeArea? Include_PracticeArea { get; init; }
	public Include_RateClass? Include_RateClass { get; init; }
	public Include_RateClassParticipatingUser? Include_RateClassParticipatingUser { get; init; }
	public Include_ActivityTag? Include_ActivityTag { get; init; }
	public Include_GlCategory? Include_GlCategory { get; init; }
	public Include_GlActivity? Include_GlActivity { get; init; }
	public Include_GlTransaction? Include_GlTransaction { get; init; }
	public Include_ContactCategory? Include_ContactCategory { get; init; }
	public Include_ContactCategoryParticipatingContact? Include_ContactCategoryParticipatingContact { get; init; }
	public Include_Contact? Include_Contact { get; init; }
	public Include_ContactNote? Include_ContactNote { get; init; }
	public Include_ContactPhoneNumber? Include_ContactPhoneNumber { get; init; }
	public Include_ContactEmailAddress? Include_ContactEmailAddress { get; init; }
	public Include_ContactPostalAddress? Include_ContactPostalAddress { get; init; }
	public Include_ContactRelatedUser? Include_ContactRelatedUser { get; init; }
	public Include_OfficeParticipatingContact? Include_OfficeParticipatingContact { get; init; }
	/// <summary>
	/// Contacts and matters each have their own definition, preset and value switches. That lets
	/// the custom fields of one kind be turned on while the other kind's stay null.
	/// </summary>
	public Include_ContactCustomFieldDefinition? Include_ContactCustomFieldDefinition { get; init; }
	public Include_ContactCustomFieldPreset? Include_ContactCustomFieldPreset { get; init; }
	public Include_ContactCustomFieldValue? Include_ContactCustomFieldValue { get; init; }
	public Include_Matter? Include_Matter { get; init; }
	public Include_MatterParticipatingContact? Include_MatterParticipatingContact { get; init; }
	public Include_MatterParticipatingUser? Include_MatterParticipatingUser { get; init; }
	public Include_OfficeParticipatingMatter? Include_OfficeParticipatingMatter { get; init; }
	public Include_MatterCustomFieldDefinition? Include_MatterCustomFieldDefinition { get; init; }
	public Include_MatterCustomFieldPreset? Include_MatterCustomFieldPreset { get; init; }
	public Include_MatterCustomFieldValue? Include_MatterCustomFieldValue { get; init; }
	/// <summary>
	/// The invoice switches and the time, expense and fee activity switches are separate
	/// properties, so each can be set or left null on its own.
	/// </summary>
	public Include_ArInvoice? Include_ArInvoice { get; init; }
	public Include_ArInvoiceRelatedMatter? Include_ArInvoiceRelatedMatter { get; init; }
	public Include_TimeActivity? Include_TimeActivity { get; init; }
	public Include_ExpenseActivity? Include_ExpenseActivity { get; init; }
	public Include_FeeActivity? Include_FeeActivity { get; init; }
	public Include_CalendarEntryCategory? Include_CalendarEntryCategory { get; init; }
	public Include_CalendarEntryCategoryParticipatingCalendarEntry? Include_CalendarEntryCategoryParticipatingCalendarEntry { get; init; }
	public Include_CalendarEntry? Include_CalendarEntry { get; init; }
	public Include_CalendarEntryParticipatingUser? Include_CalendarEntryParticipatingUser { get; init; }
	public Include_CalendarEntryRelatedContact? Include_CalendarEntryRelatedContact { get; init; }
	public Include_CalendarEntryRelatedMatter? Include_CalendarEntryRelatedMatter { get; init; }

	/// <summary>
	/// Each call starts a fresh engine over these options.
	/// </summary>
	public override IAsyncEnumerable<object?> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
