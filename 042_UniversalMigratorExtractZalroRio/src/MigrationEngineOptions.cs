/*
 * Holds the settings of one ZalroRio extraction run. There is one Include_* section for each kind
 * of record, and each one is created with new(), so a section the configuration never mentions
 * still holds a default object instead of null. The properties are init-only: they are set once,
 * by an object initializer or a deserializer, and an altered copy comes from a with expression.
 * InvokeAsync passes the whole record, the logger and the token to a new MigrationEngine and
 * returns that engine's stream of objects as it is.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.ZalroRio;

/// <summary>
/// The source database comes in Target_Database; each Include_* section switches on what its
/// agent writes.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// The sections are sorted alphabetically by type name, so a missing or duplicated one shows up
	/// out of place. Each property has the same name as its type, which C# allows. Inside this
	/// record, a bare Include_ApInvoice means the property where a value is expected and the type
	/// where a type is expected.
	/// </summary>
	public Include_ApInvoice Include_ApInvoice { get; init; } = new();
	public Include_ArInvoice Include_ArInvoice { get; init; } = new();
	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; } = new();
	public Include_ArPayment Include_ArPayment { get; init; } = new();
	public Include_ArPaymentAllocation Include_ArPaymentAllocation { get; init; } = new();
	/// <summary>
	/// A with copy of these options keeps the same section objects, because record copies are
	/// shallow. Changing a section in one copy without touching the other therefore needs a new
	/// section object assigned in the with expression.
	/// </summary>
	public Include_CalendarEntry Include_CalendarEntry { get; init; } = new();
	public Include_CalendarEntryCategory Include_CalendarEntryCategory { get; init; } = new();
	public Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { get; init; } = new();
	public Include_CalendarEntryParticipatingEmailAddress Include_CalendarEntryParticipatingEmailAddress { get; init; } = new();
	/// <summary>
	/// The calendar attendee agent is declared as Agent&lt;CalendarEntryParticipatingUser,
	/// Include_CalendarEntryParticipatingUser&gt;, so this section's type is that agent's second
	/// type argument. Renaming or replacing the type here means changing the agent's declaration as
	/// well.
	/// </summary>
	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; } = new();
	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; } = new();
	public Include_Communication Include_Communication { get; init; } = new();
	public Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { get; init; } = new();
	public Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { get; init; } = new();
	public Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { get; init; } = new();
	public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { get; init; } = new();
	public Include_Contact Include_Contact { get; init; } = new();
	public Include_ContactCategory Include_ContactCategory { get; init; } = new();
	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; } = new();
	public Include_ContactCustomFieldCategory Include_ContactCustomFieldCategory { get; init; } = new();
	public Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition { get; init; } = new();
	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; } = new();
	public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; } = new();
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; } = new();
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; } = new();
	public Include_ContactNote Include_ContactNote { get; init; } = new();
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; } = new();
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; } = new();
	public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; } = new();
	public Include_ContactSocialAddress Include_ContactSocialAddress { get; init; } = new();
	public Include_ContactWebAddress Include_ContactWebAddress { get; init; } = new();
	public Include_DocumentCategory Include_DocumentCategory { get; init; } = new();
	/// <summary>
	/// The field initializers run every time an options record is constructed. Two separately built
	/// records therefore never share a section object, even though each starts from the same
	/// defaults.
	/// </summary>
	public Include_DocumentFile Include_DocumentFile { get; init; } = new();
	public Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { get; init; } = new();
	public Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { get; init; } = new();
	public Include_DocumentFileNote Include_DocumentFileNote { get; init; } = new();
	public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; } = new();
	public Include_DocumentFolder Include_DocumentFolder { get; init; } = new();
	public Include_ExpenseActivity Include_ExpenseActivity { get; init; } = new();
	public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; } = new();
	public Include_GlActivity Include_GlActivity { get; init; } = new();
	public Include_GlBankAccount Include_GlBankAccount { get; init; } = new();
	public Include_GlCategory Include_GlCategory { get; init; } = new();
	public Include_GlTransaction Include_GlTransaction { get; init; } = new();
	public Include_LanguagePreference Include_LanguagePreference { get; init; } = new();
	/// <summary>
	/// As with every section, a configuration that supplies this key replaces the whole default
	/// object, not just some of its properties.
	/// </summary>
	public Include_Matter Include_Matter { get; init; } = new();
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; } = new();
	public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; } = new();
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; } = new();
	public Include_MatterNote Include_MatterNote { get; init; } = new();
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; } = new();
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; } = new();
	public Include_PracticeArea Include_PracticeArea { get; init; } = new();
	public Include_RateClass Include_RateClass { get; init; } = new();
	public Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { get; init; } = new();
	public Include_Reminder Include_Reminder { get; init; } = new();
	public Include_ReminderParticipatingUser Include_ReminderParticipatingUser { get; init; } = new();
	public Include_ReminderRelatedTaskEntry Include_ReminderRelatedTaskEntry { get; init; } = new();
	public Include_TaskEntry Include_TaskEntry { get; init; } = new();
	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; } = new();
	public Include_TaskEntryCategory Include_TaskEntryCategory { get; init; } = new();
	public Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry { get; init; } = new();
	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; } = new();
	public Include_TimeActivity Include_TimeActivity { get; init; } = new();
	public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; } = new();
	/// <summary>
	/// The default applies only when the property is left unset. An initializer that assigns null
	/// stores null, because nullable annotations only raise compiler warnings and do not stop the
	/// assignment at run time.
	/// </summary>
	public Include_User Include_User { get; init; } = new();

	/// <summary>
	/// Each call starts a fresh engine over these options.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
