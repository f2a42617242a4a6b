/*
 * Gives the extract's agents display names by overriding OutputLocalizer's table, keyed by agent
 * type. The two API client agents show as "API Client" and "API client", which differ only in
 * case.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Extract.Harvest.Agents;

namespace UniversalMigrator.Extract.Harvest;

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
		[typeof(StaticDataAgent)] = "Rate Classes (Built-In)",
		[typeof(UserCategoryAgent)] = "Roles",
		[typeof(CompanyContactAgent)] = "Clients",
		[typeof(PersonContactAgent)] = "Client Contacts",
		[typeof(MatterAgent)] = "Projects (Matters)",
		[typeof(MatterParticipatingUserAgent)] = "Project Members",
		[typeof(DefaultRateClassAgent)] = "Default Rate Class Members",
		[typeof(FlatRateClassAgent)] = "Project Hourly Rates",
		[typeof(CustomRateClassAgent)] = "Project Member Rates",
		[typeof(InvoiceAgent)] = "Invoices",
		[typeof(TimeActivityAgent)] = "Time Entries",
		[typeof(ExpenseActivityAgent)] = "Expenses",
	};
}
