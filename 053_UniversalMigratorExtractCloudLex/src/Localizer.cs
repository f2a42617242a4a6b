using UniversalMigrator.Common.CloudLex.Agents;

namespace UniversalMigrator.Extract.CloudLex;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and the client information agent; the extracting agents
	/// show under their own names.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client Authentication",
		[typeof(SessionTokenAuthenticationAgent)] = "Session Token Authentication",
		[typeof(UserAuthenticationAgent)] = "User Authentication",
		[typeof(BotClickerAuthenticationAgent)] = "Browser Authentication",
		[typeof(ApiClientInfoAgent)] = "API Client Information",
	};
}
