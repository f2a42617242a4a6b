using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LollyLaw.Agents;

namespace UniversalMigrator.Extract.LollyLaw;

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
		[typeof(ApiClientInfoAgent)] = "API client",
		[typeof(StaticDataAgent)] = "Contact Custom Field Definitions and Rate Classes (Built-In)",
		[typeof(GroupAgent)] = "User Categories",
		[typeof(ActivityCategoryAgent)] = "Time and Fee Activity Templates",
		[typeof(ExpenseCategoryAgent)] = "Expense Activity Templates",
		[typeof(ContactCommunicationAgent)] = "Communications",
		[typeof(ActivityAgent)] = "Activities and Calendar Entries",
		[typeof(InvoiceAgent)] = "Invoices",
	};
}
