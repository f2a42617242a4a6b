using UniversalMigrator.Common.Dynamics.Agents;
using UniversalMigrator.Extract.Dynamics.Agents;

namespace UniversalMigrator.Extract.Dynamics;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the agents whose name alone does not say what they
	/// read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(AccessTokenAuthenticationAgent)] = "Access Token Authentication",
		[typeof(ApiClientAuthenticationAgent)] = "API Client Authentication",
		[typeof(BotClickerAuthenticationAgent)] = "Browser Authentication",
		[typeof(ApiClientInfoAgent)] = "API Client Information",
		[typeof(AccountAgent)] = "Accounts",
		[typeof(TeamAgent)] = "Teams",
		[typeof(RoleAgent)] = "Security Roles",
		[typeof(CommunicationAgent)] = "E-mails",
		[typeof(PhoneCallAgent)] = "Phone Calls",
	};
}
