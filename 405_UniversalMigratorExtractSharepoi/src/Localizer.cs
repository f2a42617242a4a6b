using UniversalMigrator.Common.Sharepoint.Agents;
using UniversalMigrator.Extract.Sharepoint.Agents;

namespace UniversalMigrator.Extract.Sharepoint;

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
		[typeof(BotClickerAuthenticationAgent)] = "Browser Sign-In",
		[typeof(ApiClientInfoAgent)] = "API client",
		[typeof(ScopeResolverAgent)] = "Document Libraries",
		[typeof(DocumentContentAgent)] = "Document Folders, Files and Versions",
	};
}
