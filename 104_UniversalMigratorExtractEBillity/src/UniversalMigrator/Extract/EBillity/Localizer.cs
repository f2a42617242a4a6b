using UniversalMigrator.Common.EBillity.Agents;
using UniversalMigrator.Extract.EBillity.Agents;

namespace UniversalMigrator.Extract.EBillity;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the agents whose name alone does not say what
	/// they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client",
		[typeof(AccessTokenAuthenticationAgent)] = "Session Token",
		[typeof(BotClickerAuthenticationAgent)] = "Automated Browser Sign-In",
		[typeof(ApiClientInfoAgent)] = "API client",
		[typeof(ClientAgent)] = "Clients",
		[typeof(ContactAgent)] = "Client Contacts",
		[typeof(InvoiceDocumentFileAgent)] = "Invoice PDFs",
	};
}
