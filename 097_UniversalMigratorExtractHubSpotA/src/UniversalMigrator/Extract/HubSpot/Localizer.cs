/*
 * Maps the HubSpot extraction's agent types to the display names used in the output. It covers the
 * three sign-in agents and client information. It also covers the record agents whose type names
 * differ from what they read, such as PersonAgent shown as Contacts, ContactCategoryAgent as Lead
 * Statuses, and DealStageAgent as Deal Pipeline Stages.
 */
using UniversalMigrator.Common.HubSpot.Agents;
using UniversalMigrator.Extract.HubSpot.Agents;

namespace UniversalMigrator.Extract.HubSpot;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the agents whose name alone does not say what they
	/// read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client Authentication",
		[typeof(AccessTokenAuthenticationAgent)] = "Access Token Authentication",
		[typeof(BrowserAuthenticationAgent)] = "Browser Authentication",
		[typeof(ApiClientInfoAgent)] = "API Client Information",
		[typeof(OwnerAgent)] = "Owners",
		[typeof(ContactCategoryAgent)] = "Lead Statuses",
		[typeof(CompanyAgent)] = "Companies",
		[typeof(PersonAgent)] = "Contacts",
		[typeof(PersonCompanyAgent)] = "Contact Companies",
		[typeof(DealAgent)] = "Deals",
		[typeof(DealTypeAgent)] = "Deal Types",
		[typeof(DealStageAgent)] = "Deal Pipeline Stages",
		[typeof(CommunicationAgent)] = "Communications",
		[typeof(PostalMailAgent)] = "Postal Mail",
		[typeof(TicketAgent)] = "Tickets",
	};
}
