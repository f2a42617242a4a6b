/*
 * Supplies the display names that the DropBox extractor shows for its agent types, by overriding
 * the name table factory of OutputLocalizer.
 */
using UniversalMigrator.Common.DropBox.Agents;
using UniversalMigrator.Extract.DropBox.Agents;

namespace UniversalMigrator.Extract.DropBox;

/// <summary>
/// The dictionary matches keys by exact Type, so a subclass of a listed agent is a different key.
/// </summary>
internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the extraction agents.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client Credentials",
		[typeof(BrowserAuthenticationAgent)] = "Browser Sign-In",
		[typeof(AccessTokenAuthenticationAgent)] = "Access Token",
		[typeof(ApiClientInfoAgent)] = "API client",
		[typeof(UserGroupAgent)] = "Groups",
		[typeof(UserAgent)] = "Users",
		[typeof(DocumentFileAgent)] = "Documents",
	};
}
