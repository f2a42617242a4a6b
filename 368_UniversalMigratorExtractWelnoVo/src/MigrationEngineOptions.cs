/*
 * Holds the settings of the WelnoVo extract: one init-only Include_* section per kind of output,
 * each set to a new instance so a section nobody sets is never null. A with-expression copies the
 * record but shares its section objects with the original. InvokeAsync gives the record to a new
 * MigrationEngine on each call and returns that engine's results as an async stream of objects.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.WelnoVo;

/// <summary>
/// The source database comes in Target_Database; each Include_* section switches on what its
/// agents write.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// The ArInvoice sections come with RelatedContact and RelatedMatter variants for an invoice's
	/// links to contacts and to matters.
	/// </summary>
	public Include_ArInvoice Include_ArInvoice { get; init; } = new();
	public Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { get; init; } = new();
	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; } = new();
	/// <summary>
	/// The CalendarEntry sections cover the entries themselves, their categories, custom fields and
	/// their links to contacts, users and matters.
	/// </summary>
	public Include_CalendarEntry Include_CalendarEntry { get; init; } = new();
	public Include_CalendarEntryCategory Include_CalendarEntryCategory { get; init; } = new();
	public Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { get; init; } = new();
	public Include_CalendarEntryCustomFieldDefinition Include_CalendarEntryCustomFieldDefinition { get; init; } = new();
	public Include_CalendarEntryCustomFieldValue Include_CalendarEntryCustomFieldValue { get; init; } = new();
	public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { get; init; } = new();
	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; } = new();
	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; } = new();
	public Include_ContactCategory Include_ContactCategory { get; init; } = new();
	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; } = new();
	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; } = new();
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; } = new();
	/// <summary>
	/// ContactNote and MatterNote are separate sections, so notes on contacts and notes on matters
	/// are switched on apart.
	/// </summary>
	public Include_ContactNote Include_ContactNote { get; init; } = new();
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; } = new();
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; } = new();
	public Include_FeeActivity Include_FeeActivity { get; init; } = new();
	public Include_FeeActivityTemplate Include_FeeActivityTemplate { get; init; } = new();
	public Include_GlActivity Include_GlActivity { get; init; } = new();
	/// <summary>
	/// PacketKind gives the two bank-account kinds, Trust and Operating, under the names
	/// GlBankAccountTrust and GlBankAccountOperating.
	/// </summary>
	public Include_GlBankAccount Include_GlBankAccount { get; init; } = new();
	public Include_GlCategory Include_GlCategory { get; init; } = new();
	public Include_GlTransaction Include_GlTransaction { get; init; } = new();
	/// <summary>
	/// Each Matter record carries MatterStageId, RateClassId and Custom_Matter_* columns, which
	/// match the MatterStage, RateClassAssignedToMatter and MatterCustomFieldValue sections by
	/// name.
	/// </summary>
	public Include_Matter Include_Matter { get; init; } = new();
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; } = new();
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; } = new();
	public Include_MatterNote Include_MatterNote { get; init; } = new();
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; } = new();
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; } = new();
	/// <summary>
	/// A matter's stage comes from its MatterStageId column, read as a string by Matter.Parser.
	/// </summary>
	public Include_MatterStage Include_MatterStage { get; init; } = new();
	public Include_PracticeArea Include_PracticeArea { get; init; } = new();
	/// <summary>
	/// RateClassId on the Matter record ties a matter to a rate class by id.
	/// </summary>
	public Include_RateClass Include_RateClass { get; init; } = new();
	public Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { get; init; } = new();
	public Include_User Include_User { get; init; } = new();
	public Include_UserCategory Include_UserCategory { get; init; } = new();
	public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; } = new();

	/// <summary>
	/// Each call starts a fresh engine over these options.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
