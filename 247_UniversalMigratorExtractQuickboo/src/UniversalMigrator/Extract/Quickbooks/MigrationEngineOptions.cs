using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Quickbooks;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Quickbooks;

/// <summary>
/// Options for one extraction run against the accounting web API: how to sign in, the time zone the
/// invoice dates are read in, and which record kinds to extract. A setting left out stays null, and
/// the agents that read it stay off.
/// </summary>
public record MigrationEngineOptions
	: ExtractorEngineOptionsBase
{
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

	/// <summary>
	/// The shard the browser sign-in goes to.
	/// </summary>
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }

	public Authorization_Browser Authorization_Browser { get; init; }

	/// <summary>
	/// The zone an invoice's due and issue dates are placed in; UTC when left out.
	/// </summary>
	public Target_TimeZone Target_TimeZone { get; init; }

	public Include_User Include_User { get; init; }

	public Include_Contact Include_Contact { get; init; }

	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; }

	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }

	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }

	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }

	public Include_ContactWebAddress Include_ContactWebAddress { get; init; }

	public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; }

	public Include_ContactNote Include_ContactNote { get; init; }

	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

	public Include_Matter Include_Matter { get; init; }

	public Include_MatterNote Include_MatterNote { get; init; }

	public Include_MatterTrustAccountBalance Include_MatterTrustAccountBalance { get; init; }

	public Include_FeeActivityTemplate Include_FeeActivityTemplate { get; init; }

	/// <summary>
	/// Its Billed part selects the time entries the invoices carry, its Unbilled part the others.
	/// </summary>
	public Include_TimeActivity Include_TimeActivity { get; init; }

	/// <summary>
	/// Its Billed part selects the charges the invoices carry, its Unbilled part the others.
	/// </summary>
	public Include_ExpenseActivity Include_ExpenseActivity { get; init; }

	/// <summary>
	/// Its Billed part selects the invoice lines that bill a product or service directly.
	/// </summary>
	public Include_FeeActivity Include_FeeActivity { get; init; }

	public Include_ArInvoice Include_ArInvoice { get; init; }

	public Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { get; init; }

	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; }

	public Include_ArInvoiceCustomFieldValue Include_ArInvoiceCustomFieldValue { get; init; }

	public Include_ArPayment Include_ArPayment { get; init; }

	public Include_ArPaymentAllocation Include_ArPaymentAllocation { get; init; }

	public Include_DocumentFile Include_DocumentFile { get; init; }

	/// <summary>
	/// Its Latest part selects the attachments' versions; the invoices' PDF versions follow the
	/// option itself.
	/// </summary>
	public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }

	public Include_DocumentFileVersionNote Include_DocumentFileVersionNote { get; init; }

	/// <summary>
	/// The folder the invoices' PDFs are downloaded to.
	/// </summary>
	public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }

	/// <summary>
	/// Hands these options to a fresh MigrationEngine; results stream as the caller enumerates them.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(global::Framework.ILogger Logger, CancellationToken Token)
	{
		return new MigrationEngine().InvokeAsync(this, Logger, Token);
	}
}
