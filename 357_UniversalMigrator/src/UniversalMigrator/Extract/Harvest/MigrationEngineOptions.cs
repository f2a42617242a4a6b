using Framework;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Harvest;

/// <inheritdoc cref="ExtractorEngineOptionsBase"/>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	/// <summary>Credentials for authenticating via client applications</summary>
	public Authorization_ApiClients<ApiClient>? Authorization_ApiClients { get; init; }

	/// <summary>Optional credentials for authenticating via a browser</summary>
	public Authorization_Browser? Authorization_Browser { get; init; }

	/// <summary>The shard that the browser sign-in goes to; the service's default one when unset</summary>
	public Authorization_Shard<Shard>? Authorization_Shard { get; init; }

	/// <summary>
	/// Each Include_ switch left null turns that record kind off. Clients are company contacts and
	/// their people person contacts; projects are matters, with their members, rate classes and
	/// invoices; time and expense entries are activities, chosen by their invoice.
	/// </summary>
	public Include_User? Include_User { get; init; }
	public Include_UserCategory? Include_UserCategory { get; init; }
	public Include_UserCategoryParticipatingUser? Include_UserCategoryParticipatingUser { get; init; }
	public Include_Contact? Include_Contact { get; init; }
	public Include_ContactEmailAddress? Include_ContactEmailAddress { get; init; }
	public Include_ContactPhoneNumber? Include_ContactPhoneNumber { get; init; }
	public Include_ContactPostalAddress? Include_ContactPostalAddress { get; init; }
	public Include_ContactRelatedContact? Include_ContactRelatedContact { get; init; }
	public Include_Matter? Include_Matter { get; init; }
	public Include_MatterParticipatingUser? Include_MatterParticipatingUser { get; init; }
	public Include_RateClass? Include_RateClass { get; init; }
	public Include_RateClassParticipatingUser? Include_RateClassParticipatingUser { get; init; }
	public Include_RateClassAssignedToMatter? Include_RateClassAssignedToMatter { get; init; }
	public Include_ArInvoice? Include_ArInvoice { get; init; }
	public Include_ArInvoiceRelatedContact? Include_ArInvoiceRelatedContact { get; init; }
	public Include_ArInvoiceRelatedMatter? Include_ArInvoiceRelatedMatter { get; init; }
	public Include_TimeActivity? Include_TimeActivity { get; init; }
	public Include_ExpenseActivity? Include_ExpenseActivity { get; init; }

	/// <summary>
	/// A fresh engine is created per call, so no state carries over between invocations; results
	/// stream lazily and stop when the token is cancelled.
	/// </summary>
	public override IAsyncEnumerable<object?> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
