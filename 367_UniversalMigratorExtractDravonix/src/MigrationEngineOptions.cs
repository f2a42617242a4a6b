/*
 * Collects the settings of the Dravonix extract, with one init-only Include_* section for each
 * kind of output, each started as a new instance so that a section nobody sets is never null. A
 * with-expression copies the record and shares its section objects with the original. InvokeAsync
 * gives the whole record to a new MigrationEngine, which runs its single phase of agents and
 * returns their results as an async stream of objects.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Dravonix;

/// <summary>
/// The source database comes in Target_Database; each Include_* section switches on what its
/// agents write.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	public Include_ActivityTagRelatedExpenseActivity Include_ActivityTagRelatedExpenseActivity { get; init; } = new();
	public Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity { get; init; } = new();
	/// <summary>
	/// The engine's phase lists InvoiceAgent, InvoicePaymentAgent and
	/// InvoicePaymentAllocationAgent, whose names match the ArInvoice and ArPayment sections here.
	/// </summary>
	public Include_ArInvoice Include_ArInvoice { get; init; } = new();
	public Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { get; init; } = new();
	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; } = new();
	public Include_ArPayment Include_ArPayment { get; init; } = new();
	public Include_ArPaymentAllocation Include_ArPaymentAllocation { get; init; } = new();
	public Include_Contact Include_Contact { get; init; } = new();
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; } = new();
	public Include_ContactNote Include_ContactNote { get; init; } = new();
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; } = new();
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; } = new();
	public Include_ContactWebAddress Include_ContactWebAddress { get; init; } = new();
	public Include_ExpenseActivity Include_ExpenseActivity { get; init; } = new();
	public Include_Matter Include_Matter { get; init; } = new();
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; } = new();
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; } = new();
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; } = new();
	/// <summary>
	/// MatterTrustAccountBalanceAgent, in the engine's phase, shares this section's name.
	/// </summary>
	public Include_MatterTrustAccountBalance Include_MatterTrustAccountBalance { get; init; } = new();
	public Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { get; init; } = new();
	public Include_OfficeParticipatingUser Include_OfficeParticipatingUser { get; init; } = new();
	/// <summary>
	/// The engine runs two rate-class agents, RateClassAgent_Default and RateClassAgent_Matter,
	/// beside these three RateClass sections.
	/// </summary>
	public Include_RateClass Include_RateClass { get; init; } = new();
	public Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { get; init; } = new();
	public Include_RateClassParticipatingUser Include_RateClassParticipatingUser { get; init; } = new();
	/// <summary>
	/// TimeActivityAgent_V5 and ExpenseActivityAgent_V5 carry the names of this section and of
	/// Include_ExpenseActivity.
	/// </summary>
	public Include_TimeActivity Include_TimeActivity { get; init; } = new();
	public Include_User Include_User { get; init; } = new();
	public Include_UserCategory Include_UserCategory { get; init; } = new();
	public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; } = new();

	/// <summary>
	/// Each call starts a fresh engine over these options.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
