using System;
using System.Collections.Generic;
using UniversalMigrator.Common.Cvent.Agents;
using UniversalMigrator.Extract.Cvent.Agents;

namespace UniversalMigrator.Extract.Cvent
{
	class Localizer : OutputLocalizer
	{
		/// <summary>
		/// Display names of the sign-in agents and of the agents whose name alone does not say what
		/// they read.
		/// </summary>
		protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
		{
			[typeof(ApiClientAuthenticationAgent)] = "API Client",
			[typeof(ApiClientInfoAgent)] = "API client",
			[typeof(StaticDataAgent)] = "Contact Custom Field Definitions (Built-In)",
			[typeof(ContactAgent)] = "Attendees",
		};
	}
}
