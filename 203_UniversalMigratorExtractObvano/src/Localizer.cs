using UniversalMigrator.Common.Obvano.Agents;
using UniversalMigrator.Extract.Obvano.Agents;

namespace UniversalMigrator.Extract.Obvano;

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
		[typeof(ServiceTokenAuthenticationAgent)] = "Service Token",
		[typeof(ApiClientInfoAgent)] = "API client",
		[typeof(ActivityTemplateAgent)] = "Activity Codes",
		[typeof(ContactCategoryAgent)] = "Client Groups",
		[typeof(ContactAgent)] = "Clients",
		[typeof(ContactBillingAddressAgent)] = "Client Billing Addresses",
		[typeof(UserCategoryAgent)] = "User Roles",
		[typeof(UnbilledActivityAgent)] = "Unbilled Activities",
		[typeof(StatementDocumentFileAgent)] = "Statements",
		[typeof(ActivityReportDocumentFileAgent)] = "Activity Reports",
	};
}
