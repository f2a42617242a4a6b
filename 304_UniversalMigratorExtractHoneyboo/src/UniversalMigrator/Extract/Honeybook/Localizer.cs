using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Honeybook.Agents;
using UniversalMigrator.Extract.Honeybook.Agents;

namespace UniversalMigrator.Extract.Honeybook;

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
		[typeof(UserCsvAuthenticationAgent)] = "User Credentials (Saved)",
		[typeof(BotClickerAuthenticationAgent)] = "Browser Sign-In",
		[typeof(ApiClientInfoAgent)] = "API client",
		[typeof(StaticDataAgent)] = "Matter Custom Field Definitions (Built-In)",
		[typeof(CompanyAgent)] = "Practice Areas and Referral Sources",
		[typeof(CalendarAgent)] = "Calendar Entries",
		[typeof(TaskAgent)] = "Task Entries",
		[typeof(TimeEntryAgent)] = "Time Entries",
	};
}
