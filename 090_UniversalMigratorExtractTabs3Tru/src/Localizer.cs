using UniversalMigrator.Extract.Tabs3TrustAccounting.Agents;

namespace UniversalMigrator.Extract.Tabs3TrustAccounting;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the agents whose name alone does not say what they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(BankAgent)] = "Bank Accounts",
		[typeof(TrustAccountBalanceAgent)] = "Trust Balances",
	};
}
