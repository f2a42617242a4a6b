/*
 * Carries the settings of one BillQuick extraction on top of the target-database options of its
 * base record, and starts the engine over them. Unlike the Tallerel options, every Include_
 * property starts as a new instance rather than null, so each switch is present unless a caller
 * replaces it. InvokeAsync hands this record to a new MigrationEngine and returns that engine's
 * results, typed as non-nullable objects.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.BillQuick;

/// <summary>
/// The source database comes in Target_Database; each Include_* section switches on what its
/// agent writes.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// The properties are listed alphabetically by type name, starting with the receivable invoice
	/// switches; what a default instance enables is up to its own type.
	/// </summary>
	public Include_ArInvoice Include_ArInvoice { get; init; } = new();
	public Include_ArInvoiceCustomFieldValue Include_ArInvoiceCustomFieldValue { get; init; } = new();
	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; } = new();
	/// <summary>
	/// Contact switches cover categories, custom fields, addresses, notes and links between
	/// contacts. Each has its own default, so replacing Include_Contact leaves the others
	/// unchanged.
	/// </summary>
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
	/// Expense activity switches: the main one plus definition, value and template.
	/// </summary>
	public Include_ExpenseActivity Include_ExpenseActivity { get; init; } = new();
	public Include_ExpenseActivityCustomFieldDefinition Include_ExpenseActivityCustomFieldDefinition { get; init; } = new();
	public Include_ExpenseActivityCustomFieldValue Include_ExpenseActivityCustomFieldValue { get; init; } = new();
	public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; } = new();
	public Include_GlActivity Include_GlActivity { get; init; } = new();
	public Include_GlCategory Include_GlCategory { get; init; } = new();
	public Include_Matter Include_Matter { get; init; } = new();
	public Include_MatterCategory Include_MatterCategory { get; init; } = new();
	public Include_MatterCategoryParticipatingMatter Include_MatterCategoryParticipatingMatter { get; init; } = new();
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; } = new();
	public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; } = new();
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; } = new();
	public Include_MatterNote Include_MatterNote { get; init; } = new();
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; } = new();
	/// <summary>
	/// Office and the rate-class switches, including rate classes assigned to contacts and matters
	/// and rate classes with participating users.
	/// </summary>
	public Include_Office Include_Office { get; init; } = new();
	public Include_RateClass Include_RateClass { get; init; } = new();
	public Include_RateClassAssignedToContact Include_RateClassAssignedToContact { get; init; } = new();
	public Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { get; init; } = new();
	public Include_RateClassParticipatingUser Include_RateClassParticipatingUser { get; init; } = new();
	/// <summary>
	/// Time activity switches mirror the expense ones, with definition, value and template beside
	/// the main switch.
	/// </summary>
	public Include_TimeActivity Include_TimeActivity { get; init; } = new();
	public Include_TimeActivityCustomFieldDefinition Include_TimeActivityCustomFieldDefinition { get; init; } = new();
	public Include_TimeActivityCustomFieldValue Include_TimeActivityCustomFieldValue { get; init; } = new();
	public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; } = new();
	/// <summary>
	/// User switches close the list. Each new options value gets its own default instances, while a
	/// 'with' copy shares them with its original.
	/// </summary>
	public Include_User Include_User { get; init; } = new();
	public Include_UserCategory Include_UserCategory { get; init; } = new();
	public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; } = new();
	public Include_UserCustomFieldDefinition Include_UserCustomFieldDefinition { get; init; } = new();
	public Include_UserCustomFieldValue Include_UserCustomFieldValue { get; init; } = new();

	/// <summary>
	/// Each call starts a fresh engine over these options.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(Framework.ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
