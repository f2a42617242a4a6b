/*
 * Maps agent types of the extraction to the labels shown for them, e.g. FeeActivityTemplateAgent
 * as "Products and Services" and MatterTrustAccountAgent as "Customer Trust Balances". Agents left
 * out of the map, such as UserAgent and InvoiceAgent, get no entry here.
 */
using UniversalMigrator.Common.Quickbooks.Agents;
using UniversalMigrator.Extract.Quickbooks.Agents;

namespace UniversalMigrator.Extract.Quickbooks;

/// <summary>
/// Each call of the override builds a new dictionary, so a caller that changes the one it gets
/// leaves later calls untouched.
/// </summary>
internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the agents whose name alone does not say what they
	/// read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client Authentication",
		[typeof(BrowserAuthenticationAgent)] = "Browser Authentication",
		[typeof(ApiClientInfoAgent)] = "API Client Information",
		[typeof(CustomerContactAgent)] = "Customers",
		[typeof(VendorContactAgent)] = "Vendors",
		[typeof(MatterTrustAccountAgent)] = "Customer Trust Balances",
		[typeof(FeeActivityTemplateAgent)] = "Products and Services",
		[typeof(ActivityUnbilledTimeEntryAgent)] = "Unbilled Time Entries",
		[typeof(ActivityUnbilledExpenseEntryAgent)] = "Unbilled Expense Entries",
		[typeof(ActivityBilledAgent)] = "Billed Time, Expense and Fee Entries",
		[typeof(InvoicePaymentAgent)] = "Invoice Payments",
		[typeof(DocumentFileAgent)] = "Attachments",
	};
}
