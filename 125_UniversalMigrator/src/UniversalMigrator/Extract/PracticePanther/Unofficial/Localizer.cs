using UniversalMigrator.Common.PracticePanther.Unofficial.Agents;
using UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the agents whose name alone does not say what
	/// they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client",
		[typeof(UserAuthenticationAgent)] = "User Sign-In",
		[typeof(ApiClientInfoAgent)] = "API client",
		[typeof(FeedNoteAgent)] = "Notes (Feed)",
		[typeof(MatterTrustAccountBalanceAgent)] = "Matter Trust Balances",
		[typeof(CommunicationAgent)] = "Calls and E-Mails",
	};
}
