using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Inject.ZenleVik.Agents;

namespace UniversalMigrator.Inject.ZenleVik;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the agents whose name alone does not say what they
	/// write.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client",
		[typeof(AccessTokenAuthenticationAgent)] = "Access Token",
		[typeof(RefreshTokenAuthenticationAgent)] = "Refresh Token",
		[typeof(BrowserAuthenticationAgent)] = "Browser Sign-In",
		[typeof(ApiClientInfoAgent)] = "API Client Information",
		[typeof(CustomFieldDefinitionPicklistOptionAgent)] = "Custom Field Pick-List Options",
		[typeof(InvoiceAsExpenseActivityAgent)] = "Invoices (as Expense Activities)",
	};
}
