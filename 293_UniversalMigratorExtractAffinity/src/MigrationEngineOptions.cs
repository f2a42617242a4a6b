/*
 * Holds every setting of an Affinity extraction run: the inherited target-database settings plus
 * thirty-three Include_* sections, one per kind of output record. InvokeAsync passes the whole
 * record to a new MigrationEngine from this namespace and returns that engine's result stream as
 * it is. As a record, it compares by value across all sections, and with-expressions copy it with
 * some sections replaced.
 */
using Framework;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Affinity;

/// <summary>
/// The source database comes in Target_Database; each Include_* section switches on what its
/// agent writes.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// Each section is created along with the record, so an options object built without it still
	/// holds a default instance rather than null.
	/// </summary>
	public Include_ArInvoice Include_ArInvoice { get; init; } = new();
	public Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { get; init; } = new();
	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; } = new();
	public Include_Contact Include_Contact { get; init; } = new();
	public Include_ContactCategory Include_ContactCategory { get; init; } = new();
	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; } = new();
	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; } = new();
	/// <summary>
	/// Presets sit beside definitions and values here, a section the Prevail options do not have.
	/// The ledger sections Include_GlActivity and Include_GlBankAccount are likewise only in this
	/// record.
	/// </summary>
	public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; } = new();
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; } = new();
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; } = new();
	public Include_ContactNote Include_ContactNote { get; init; } = new();
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; } = new();
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; } = new();
	public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; } = new();
	public Include_ContactWebAddress Include_ContactWebAddress { get; init; } = new();
	public Include_DocumentCategory Include_DocumentCategory { get; init; } = new();
	public Include_DocumentFile Include_DocumentFile { get; init; } = new();
	/// <summary>
	/// This type is unsuffixed here, whereas the Prevail options use
	/// Include_DocumentFileVersion_Latest, a different type.
	/// </summary>
	public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; } = new();
	public Include_ExpenseActivity Include_ExpenseActivity { get; init; } = new();
	public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; } = new();
	public Include_GlActivity Include_GlActivity { get; init; } = new();
	public Include_GlBankAccount Include_GlBankAccount { get; init; } = new();
	public Include_Matter Include_Matter { get; init; } = new();
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; } = new();
	public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; } = new();
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; } = new();
	public Include_MatterNote Include_MatterNote { get; init; } = new();
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; } = new();
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; } = new();
	public Include_PracticeArea Include_PracticeArea { get; init; } = new();
	public Include_TimeActivity Include_TimeActivity { get; init; } = new();
	public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; } = new();
	/// <summary>
	/// This is the last section. A new kind of output needs its own init property with a default
	/// here.
	/// </summary>
	public Include_User Include_User { get; init; } = new();

	/// <summary>
	/// Each call starts a fresh engine over these options.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
