/*
 * Holds the settings for one extraction run and starts that run. The record extends the shared
 * target options with thirty Include_* sections, one per kind of output record. Each section
 * starts as a fresh default instance, so an options object built without setting a section still
 * holds one. InvokeAsync hands the whole record, with the logger and cancellation token, to a new
 * MigrationEngine. It then returns that engine's asynchronous stream of objects unchanged.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.QuickbooksDb;

/// <summary>
/// The accounting company database comes in Target_Database; each Include_* section switches on
/// what its agents write.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// Sections are listed alphabetically by name. The order in which agents run is fixed by the
	/// phases in MigrationEngine, not by this list.
	/// </summary>
	public Include_ArInvoice Include_ArInvoice { get; init; } = new();
	public Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { get; init; } = new();
	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; } = new();
	public Include_Contact Include_Contact { get; init; } = new();
	public Include_ContactCategory Include_ContactCategory { get; init; } = new();
	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; } = new();
	/// <summary>
	/// Contact custom fields come in three sections (definition, preset and value), so each of the
	/// three can be switched separately.
	/// </summary>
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
	public Include_GlActivity Include_GlActivity { get; init; } = new();
	public Include_GlCategory Include_GlCategory { get; init; } = new();
	public Include_GlTransaction Include_GlTransaction { get; init; } = new();
	public Include_Matter Include_Matter { get; init; } = new();
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; } = new();
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; } = new();
	public Include_Tag Include_Tag { get; init; } = new();
	public Include_TagRelatedArInvoice Include_TagRelatedArInvoice { get; init; } = new();
	public Include_TagRelatedContact Include_TagRelatedContact { get; init; } = new();
	public Include_TagRelatedMatter Include_TagRelatedMatter { get; init; } = new();
	public Include_User Include_User { get; init; } = new();
	/// <summary>
	/// The user custom field sections follow the same three-part split as the contact ones, with
	/// their own definition, preset and value sections.
	/// </summary>
	public Include_UserCustomFieldDefinition Include_UserCustomFieldDefinition { get; init; } = new();
	public Include_UserCustomFieldPreset Include_UserCustomFieldPreset { get; init; } = new();
	public Include_UserCustomFieldValue Include_UserCustomFieldValue { get; init; } = new();

	/// <summary>
	/// Each call starts a fresh engine over these options.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
