using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Galnonix.Agents;
using UniversalMigrator.Extract.Galnonix.Agents;

namespace UniversalMigrator.Extract.Galnonix;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the agents whose name alone does not say what
	/// they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client",
		[typeof(BotClickerAuthenticationAgent)] = "Browser Sign-In",
		[typeof(ApiClientInfoAgent)] = "API client",
		[typeof(StaticDataAgent)] = "Custom Field Definitions (Built-In)",
		[typeof(UserCategoryAgent)] = "User Groups",
		[typeof(ContactCategoryAgent)] = "Contact Roles",
		[typeof(ActivityTimeTemplateAgent)] = "Task Codes",
		[typeof(ActivityExpenseTemplateAgent)] = "Activity Codes",
		[typeof(TimeActivityAgent)] = "Time Entries",
		[typeof(GlBankAccountAgent)] = "Bank Accounts",
		[typeof(GlCategoryAgent)] = "Posting References",
	};
}
