using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.EBillity;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.EBillity;

/// <inheritdoc cref="ExtractorEngineOptionsBase"/>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	/// <summary>Credentials for authenticating via ready client applications</summary>
	public Authorization_ApiClients<ApiClient>? Authorization_ApiClients { get; init; }

	/// <summary>Credentials for authenticating via the session cookies of a signed-in browser</summary>
	public Authorization_AccessTokens<ApiClientToken>? Authorization_AccessTokens { get; init; }

	/// <summary>Optional credentials for authenticating via an automated browser</summary>
	public Authorization_BotClicker? Authorization_BotClicker { get; init; }

	/// <summary>The browser profile that the automated browser keeps between runs</summary>
	public Authorization_UrlInvoker_CachePath? Authorization_UrlInvoker_CachePath { get; init; }

	/// <summary>The site that every sign-in other than a ready client goes to</summary>
	public Authorization_Shard<Shard>? Authorization_Shard { get; init; }

	/// <summary>
	/// The account's export (kept in the diagnostic cache path once downloaded) gives the users,
	/// clients and their contacts, matters, time and expense entries and invoices; each invoice's
	/// PDF comes from the report service into the document cache path.
	/// </summary>
	public Include_DiagnosticContent_CachePath? Include_DiagnosticContent { get; init; }
	public Include_User? Include_User { get; init; }
	public Include_Contact? Include_Contact { get; init; }
	public Include_ContactEmailAddress? Include_ContactEmailAddress { get; init; }
	public Include_ContactPhoneNumber? Include_ContactPhoneNumber { get; init; }
	public Include_ContactPostalAddress? Include_ContactPostalAddress { get; init; }
	public Include_Matter? Include_Matter { get; init; }
	public Include_TimeActivityTemplate? Include_TimeActivityTemplate { get; init; }
	public Include_TimeActivity? Include_TimeActivity { get; init; }
	public Include_ExpenseActivity? Include_ExpenseActivity { get; init; }
	public Include_ArInvoice? Include_ArInvoice { get; init; }
	public Include_ArInvoiceRelatedContact? Include_ArInvoiceRelatedContact { get; init; }
	public Include_ArInvoiceRelatedMatter? Include_ArInvoiceRelatedMatter { get; init; }
	public Include_DocumentFile? Include_DocumentFile { get; init; }
	public Include_DocumentFileVersion? Include_DocumentFileVersion { get; init; }
	public Include_DocumentContent_CachePath? Include_DocumentContent { get; init; }

	/// <summary>
	/// A fresh engine is created per call, so no state carries over between invocations; results
	/// stream lazily and stop when the token is cancelled.
	/// </summary>
	public override IAsyncEnumerable<object?> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
