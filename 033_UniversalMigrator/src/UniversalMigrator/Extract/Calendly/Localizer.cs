using System;
using System.Collections.Generic;
using UniversalMigrator.Extract.Calendly.Agents;

namespace UniversalMigrator.Extract.Calendly;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the agents whose name alone does not say what
	/// they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client",
		[typeof(SessionTokenAuthenticationAgent)] = "Session Token",
		[typeof(ApiClientInfoAgent)] = "API client",
		[typeof(StaticDataAgent)] = "Calendar Entry Custom Field Definitions (Built-In)",
		[typeof(UserCategoryAgent)] = "Groups",
		[typeof(EventCategoryAgent)] = "Event Types",
		[typeof(RoutingFormAgent)] = "Routing Forms",
		[typeof(EventAgent)] = "Scheduled Events",
		[typeof(RoutingFormInstanceAgent)] = "Routing Form Submissions",
	};
}
