using UniversalMigrator.Common.CosmoLex.Agents;
using UniversalMigrator.Extract.CosmoLex.Agents;

namespace UniversalMigrator.Extract.CosmoLex;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the agents whose name alone does not say what
	/// they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client",
		[typeof(UserAuthenticationAgent)] = "User Account",
		[typeof(BotClickerAuthenticationAgent)] = "Browser",
		[typeof(ApiClientInfoAgent)] = "API client",
		[typeof(UserUserAgent)] = "Users",
		[typeof(UserAttorneyAgent)] = "Attorneys",
		[typeof(UserTimekeeperAgent)] = "Timekeepers",
		[typeof(TimeActivityTemplateAgent)] = "Activity Codes",
		[typeof(InvoiceDocumentContentAgent)] = "Invoice Documents",
	};
}
