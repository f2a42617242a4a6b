using UniversalMigrator.Common.RocketMatter.Agents;
using UniversalMigrator.Extract.RocketMatter.Agents;

namespace UniversalMigrator.Extract.RocketMatter;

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
		[typeof(ContactTrustAccountBalanceAgent)] = "Contact Trust Balances",
		[typeof(MatterParticipatingContactAgent)] = "Matter Participants",
		[typeof(CommunicationAgent)] = "Matter Chats",
		[typeof(ActivityAgent)] = "Time, Expense and Fee Activities",
		[typeof(TrustAccountAgent)] = "Trust Accounts and Transactions",
	};
}
