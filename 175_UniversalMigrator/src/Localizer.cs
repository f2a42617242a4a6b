using UniversalMigrator.Common.Cal.Agents;
using UniversalMigrator.Extract.Cal.Agents;

namespace UniversalMigrator.Extract.Cal;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and the client information agent, and of the event types,
	/// which come in as calendar entry categories.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client Authentication",
		[typeof(AccessTokenAuthenticationAgent)] = "Access Token Authentication",
		[typeof(BrowserAuthenticationAgent)] = "Browser Authentication",
		[typeof(ApiClientInfoAgent)] = "API Client Information",
		[typeof(EventTypeAgent)] = "Event Types",
	};
}
