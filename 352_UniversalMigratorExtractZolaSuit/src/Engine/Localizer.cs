using UniversalMigrator.Extract.ZolaSuite.Agents;

namespace UniversalMigrator.Extract.ZolaSuite;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the agents whose name alone does not say what
	/// they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client",
		[typeof(UserAuthenticationAgent)] = "User Account",
		[typeof(BotClickerAuthenticationAgent)] = "Browser",
		[typeof(ReferralSourcePicklistOptionAgent)] = "Referral Sources",
		[typeof(MatterCustomFieldGroupAgent)] = "Matter Custom Field Groups",
		[typeof(CustomFormTemplateAgent)] = "Custom Form Templates",
		[typeof(CustomFormInstanceAgent)] = "Custom Forms",
		[typeof(InvoiceDocumentFileAgent)] = "Invoice Documents",
	};
}
