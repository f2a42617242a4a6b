/*
 * Holds the settings for one extraction run and starts that run. The record adds one init-only
 * property for each kind of data to the options from TargetMigrationEngineOptionsBase. InvokeAsync
 * is the entry point: it gives this whole options record to a new MigrationEngine, which reads the
 * Include_ settings from it. Since it is a record with init-only properties, callers set values
 * with an object initializer or a `with` expression rather than changing an existing instance.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Elite;

public record MigrationEngineOptions
	: TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// Each property's type has the same name as the property. Any property a caller leaves unset
	/// holds its type's default value.
	/// </summary>
	public Include_User Include_User { get; init; }
	public Include_PracticeArea Include_PracticeArea { get; init; }
	public Include_Office Include_Office { get; init; }
	public Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { get; init; }
	public Include_OfficeParticipatingUser Include_OfficeParticipatingUser { get; init; }
	public Include_ContactCategory Include_ContactCategory { get; init; }
	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; }
	public Include_Contact Include_Contact { get; init; }
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }
	public Include_ArInvoice Include_ArInvoice { get; init; }
	public Include_ArPayment Include_ArPayment { get; init; }
	public Include_ArPaymentAllocation Include_ArPaymentAllocation { get; init; }
	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; }
	public Include_Matter Include_Matter { get; init; }
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }
	public Include_RateClass Include_RateClass { get; init; }
	public Include_RateClassParticipatingUser Include_RateClassParticipatingUser { get; init; }
	public Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { get; init; }
	public Include_TimeActivity Include_TimeActivity { get; init; }
	public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; }
	public Include_ExpenseActivity Include_ExpenseActivity { get; init; }
	public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; }
	public Include_ActivityTagCategory Include_ActivityTagCategory { get; init; }
	public Include_ActivityTag Include_ActivityTag { get; init; }

	/// <summary>
	/// Each call makes a fresh MigrationEngine, so no engine state carries over between runs. The
	/// async sequence it returns is passed straight back to the caller.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(Framework.ILogger Logger, CancellationToken Token)
		=> new MigrationEngine().InvokeAsync(this, Logger, Token);
}
