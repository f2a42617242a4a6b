/*
 * Holds one init-only setting per Include_ type and, when invoked, passes the whole record to a
 * new MigrationEngine, returning the objects that engine yields as an async stream. The record
 * does nothing beyond that hand-off; the engine reads the settings from the instance it receives.
 * Because it is a record, two instances with equal property values compare equal, and a variant
 * can be made with a with expression.
 */
using System.Collections.Generic;
using System.Threading;
using Framework;
using UniversalMigrator.Engine;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.PracticeEvolve;

/// <summary>
/// Also pulls in the options record from the Jalravel extract, so its settings can be supplied
/// together with these.
/// </summary>
[DynamicallyIncludes<UniversalMigrator.Extract.Jalravel.MigrationEngineOptions>]
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// Each property can be set only in an object initializer or a with expression; one left unset
	/// keeps the default value of its type, and the engine receives that default.
	/// </summary>
	public Include_TextSnippet Include_TextSnippet { get; init; }
	
	public Include_UserCategory Include_UserCategory { get; init; }
	
	public Include_UserCategoryCustomFieldValue Include_UserCategoryCustomFieldValue { get; init; }
	
	public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; }
	
	public Include_User Include_User { get; init; }
	
	public Include_UserCustomFieldDefinition Include_UserCustomFieldDefinition { get; init; }
	
	public Include_UserCustomFieldPreset Include_UserCustomFieldPreset { get; init; }
	
	public Include_UserCustomFieldValue Include_UserCustomFieldValue { get; init; }
	
	public Include_ContactCategory Include_ContactCategory { get; init; }
	
	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; }
	
	public Include_Contact Include_Contact { get; init; }
	
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
	
	public Include_ContactNote Include_ContactNote { get; init; }
	
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
	
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
	
	public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; }
	
	public Include_ContactRelatedUser Include_ContactRelatedUser { get; init; }
	
	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }
	
	public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; }
	
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }
	
	public Include_PracticeArea Include_PracticeArea { get; init; }
	
	public Include_Matter Include_Matter { get; init; }
	
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }
	
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }
	
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }
	
	public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; }
	
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }
	
	public Include_GlBankAccount Include_GlBankAccount { get; init; }
	
	public Include_GlCategory Include_GlCategory { get; init; }
	
	public Include_RateClass Include_RateClass { get; init; }
	
	public Include_ArInvoice Include_ArInvoice { get; init; }
	
	public Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { get; init; }
	
	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; }
	
	public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; }
	
	public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; }
	
	public Include_FeeActivityTemplate Include_FeeActivityTemplate { get; init; }
	
	public Include_FeeActivity Include_FeeActivity { get; init; }
	
	public Include_ExpenseActivity Include_ExpenseActivity { get; init; }
	
	public Include_TimeActivity Include_TimeActivity { get; init; }
	
	public Include_PhysicalFolder Include_PhysicalFolder { get; init; }
	
	/// <summary>
	/// Overrides the base entry point. Logger and Token are passed straight through, so this method
	/// itself neither logs nor checks the token for cancellation.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
	{
		// A fresh engine is built on every call, so two invocations of the same options share no
		// engine instance. The engine's stream is returned as is, without being awaited or wrapped
		// here.
		return new MigrationEngine().InvokeAsync(this, Logger, Token);
	}
}
