using UniversalMigrator.Common.CenterBase.Agents;
using UniversalMigrator.Extract.CenterBase.Agents;

namespace UniversalMigrator.Extract.CenterBase;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the agents whose name alone does not say what
	/// they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client",
		[typeof(AccessTokenAuthenticationAgent)] = "Access Token",
		[typeof(UserAuthenticationAgent)] = "User Credentials",
		[typeof(BotClickerAuthenticationAgent)] = "Browser Sign-In",
		[typeof(ApiClientInfoAgent)] = "API client",
		[typeof(StaticDataAgent)] = "Custom Field Definitions (Built-In)",
		[typeof(UnmappedEntityAgent)] = "Custom Objects",
		[typeof(EventEntryAgent)] = "Calendar and Task Entries",
		[typeof(ActivityAgent)] = "Time, Expense and Fee Activities",
	};
}
