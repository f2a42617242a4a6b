using System;
using System.Collections.Generic;
using UniversalMigrator.Extract.Vimeo.Agents;

namespace UniversalMigrator.Extract.Vimeo;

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
		[typeof(SessionTokenAuthenticationAgent)] = "Session Token",
		[typeof(BrowserAuthenticationAgent)] = "Browser Sign-In",
		[typeof(BotClickerAuthenticationAgent)] = "Automated Browser Sign-In",
		[typeof(ApiClientInfoAgent)] = "API client",
		[typeof(StaticDataAgent)] = "Custom Field Definitions (Built-In)",
		[typeof(DocumentFileAgent)] = "Users, Projects and Videos",
	};
}
