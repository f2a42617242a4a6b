using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Keap.Agents;

namespace UniversalMigrator.Extract.Keap;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the agents whose name alone does not say what
	/// they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client",
		[typeof(BrowserAuthenticationAgent)] = "Browser Sign-In",
		[typeof(ApiClientInfoAgent)] = "API client",
		[typeof(ContactAgent)] = "Contacts and Addresses",
		[typeof(MatterAgent)] = "Opportunities (Matters)",
		[typeof(MatterStageAgent)] = "Pipeline Stages",
		[typeof(TaskEntryAgent)] = "Tasks and Appointments",
	};
}
