/*
 * Supplies display names for this source's agents. The override builds a fresh map from agent type
 * to label, covering the common sign-in and client-info agents and the extracting agents whose
 * labels differ from their type names, such as TextSnippetAgent shown as Abbreviations.
 */
using UniversalMigrator.Common.TimeSolv.Agents;
using UniversalMigrator.Extract.TimeSolv.Agents;

namespace UniversalMigrator.Extract.TimeSolv;

/// <summary>
/// The map uses indexer initializers, so listing the same type twice keeps the later label instead
/// of throwing.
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
		[typeof(AccessTokenAuthenticationAgent)] = "Access Token Authentication",
		[typeof(BrowserAuthenticationAgent)] = "Browser Authentication",
		[typeof(ApiClientInfoAgent)] = "API Client Information",
		[typeof(ContactCategory1Agent)] = "Client Categories (1)",
		[typeof(ContactCategory2Agent)] = "Client Categories (2)",
		[typeof(ClientContactAgent)] = "Clients",
		[typeof(ContactContactAgent)] = "Contacts",
		[typeof(ContactAssociationAgent)] = "Contact Associations",
		[typeof(FinancialAccountAgent)] = "Trust Bank Accounts",
		[typeof(FinancialTransactionAgent)] = "Trust Transactions",
		[typeof(TextSnippetAgent)] = "Abbreviations",
		[typeof(TimeActivityTemplateAgent)] = "Task Codes",
		[typeof(ExpenseActivityTemplateAgent)] = "Expense Codes",
	};
}
