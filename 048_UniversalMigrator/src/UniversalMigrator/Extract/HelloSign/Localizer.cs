using UniversalMigrator.Common.HelloSign.Agents;
using UniversalMigrator.Extract.HelloSign.Agents;

namespace UniversalMigrator.Extract.HelloSign;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the agents whose name alone does not say what
	/// they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client",
		[typeof(ServiceTokenAuthenticationAgent)] = "API Key",
		[typeof(BrowserAuthenticationAgent)] = "Browser Sign-In",
		[typeof(ApiClientInfoAgent)] = "API client",
		[typeof(CommunicationAgent)] = "Signature Requests",
		[typeof(TemplateAgent)] = "Templates",
	};
}
