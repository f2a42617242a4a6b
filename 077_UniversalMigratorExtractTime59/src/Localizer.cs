using UniversalMigrator.Common.Time59.Agents;
using UniversalMigrator.Extract.Time59.Agents;

namespace UniversalMigrator.Extract.Time59;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the agents whose name alone does not say what
	/// they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client Credentials",
		[typeof(SessionTokenAuthenticationAgent)] = "Session Token",
		[typeof(BotClickerAuthenticationAgent)] = "Browser Sign-In",
		[typeof(ApiClientInfoAgent)] = "API client",
		[typeof(UserAgent)] = "Users",
		[typeof(ContactTrustAccountBalanceAgent)] = "Unapplied Funds",
	};
}
