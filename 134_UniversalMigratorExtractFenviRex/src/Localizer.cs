using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Extract.FenviRex.Agents;

namespace UniversalMigrator.Extract.FenviRex;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the agents whose name alone does not say what
	/// they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client",
		[typeof(RefreshTokenAuthenticationAgent)] = "Refresh Token",
		[typeof(UserAuthenticationAgent)] = "User Credentials",
		[typeof(BrowserAuthenticationAgent)] = "Browser Sign-In",
		[typeof(ApiClientInfoAgent)] = "API client",
		[typeof(StaticDataAgent)] = "Contact Custom Field Definitions (Built-In)",
		[typeof(UserCategoryAgent)] = "Roles",
		[typeof(CustomFieldGroupAgent)] = "Contact Custom Field Categories",
		[typeof(MatterParticipantAgent)] = "Matter Participants",
		[typeof(TextMessageAgent)] = "Text Messages",
	};
}
