/*
 * Holds the settings for one ObleLin extraction run as an immutable record and starts that run.
 * The caller fills the init-only properties in an object initializer or a with-expression, then
 * calls InvokeAsync. InvokeAsync hands the whole record to a new MigrationEngine, along with the
 * logger and the cancellation token, and returns that engine's asynchronous sequence of results.
 */
using System.Collections.Generic;
using System.Threading;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.ObleLin;

/// <summary>
/// Because this is a record, a copy with one setting changed can be made with a with-expression,
/// and the original stays unchanged. Equality compares every property, including those declared on
/// the base record.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// Each Include_ property below can be assigned only during initialization, so its value is
	/// fixed once the options reach the engine. A property left out of the initializer keeps the
	/// default value of its type.
	/// </summary>
	public Include_UserCategory Include_UserCategory { get; init; }

	public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; }

	public Include_User Include_User { get; init; }

	public Include_UserCustomFieldDefinition Include_UserCustomFieldDefinition { get; init; }

	public Include_UserCustomFieldPreset Include_UserCustomFieldPreset { get; init; }

	public Include_UserCustomFieldValue Include_UserCustomFieldValue { get; init; }

	public Include_Office Include_Office { get; init; }

	public Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { get; init; }

	public Include_OfficeParticipatingUser Include_OfficeParticipatingUser { get; init; }

	public Include_ContactCategory Include_ContactCategory { get; init; }

	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; }

	public Include_Contact Include_Contact { get; init; }

	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }

	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }

	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }

	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }

	public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; }

	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

	public Include_ContactNote Include_ContactNote { get; init; }

	public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; }

	public Include_ContactRelatedUser Include_ContactRelatedUser { get; init; }

	public Include_PracticeArea Include_PracticeArea { get; init; }

	public Include_Matter Include_Matter { get; init; }

	public Include_MatterNote Include_MatterNote { get; init; }

	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }

	public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; }

	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }

	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }

	public Include_RateClass Include_RateClass { get; init; }

	public Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { get; init; }

	public Include_RateClassParticipatingUser Include_RateClassParticipatingUser { get; init; }

	public Include_ArInvoice Include_ArInvoice { get; init; }

	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; }

	public Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { get; init; }

	public Include_ArPayment Include_ArPayment { get; init; }

	public Include_ArPaymentAllocation Include_ArPaymentAllocation { get; init; }

	public Include_ApInvoice Include_ApInvoice { get; init; }

	public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; }

	public Include_TimeActivity Include_TimeActivity { get; init; }

	public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; }

	public Include_ExpenseActivity Include_ExpenseActivity { get; init; }

	public Include_ActivityTagCategory Include_ActivityTagCategory { get; init; }

	public Include_ActivityTag Include_ActivityTag { get; init; }

	public Include_ActivityTagRelatedExpenseActivity Include_ActivityTagRelatedExpenseActivity { get; init; }

	public Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity { get; init; }

	public Include_GlBankAccount Include_GlBankAccount { get; init; }

	public Include_GlCategory Include_GlCategory { get; init; }

	public Include_GlTransaction Include_GlTransaction { get; init; }

	public Include_GlActivity Include_GlActivity { get; init; }

	/// <summary>
	/// A parameterless constructor, so the options can be built with an object initializer. It does
	/// nothing beyond running the base constructor.
	/// </summary>
	public MigrationEngineOptions() : base() { }

	/// <summary>
	/// A new MigrationEngine is created on every call, so no engine state carries over between
	/// runs. Passing this lets the engine read all the settings, and the logger and token are
	/// forwarded unchanged. The sequence returned is the engine's own, with no wrapping or
	/// buffering here.
	/// </summary>
	public override IAsyncEnumerable<object?> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
