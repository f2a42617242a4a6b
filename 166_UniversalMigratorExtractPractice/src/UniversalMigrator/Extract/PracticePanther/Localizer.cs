/*
 * Supplies display names for extraction agents by mapping each agent's runtime Type to a label,
 * through an override of OutputLocalizer's CreateFriendlyTypeNames. The keys are the exact closed
 * types the engine invokes. The two Matter entries are therefore told apart only by their generic
 * arguments: MatterCache_Active with ActivePacketStatusProvider versus MatterCache_Archived with
 * ArchivedPacketStatusProvider. A different pairing of those arguments would be a different Type
 * and would match neither entry.
 */
using UniversalMigrator.Common.PracticePanther.Agents;
using UniversalMigrator.Extract.PracticePanther.Agents;

namespace UniversalMigrator.Extract.PracticePanther;

/// <summary>
/// The table is built with indexer assignments, so listing a type twice would not throw; the later
/// label would silently replace the earlier one. Only the types listed here receive these labels,
/// so an agent that needs its own label needs an entry keyed by exactly the type passed to
/// InvokeAgent.
/// </summary>
internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the agents whose name alone does not say what they
	/// read: the active and archived halves of one record kind.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client Authentication",
		[typeof(AccessTokenAuthenticationAgent)] = "Access Token Authentication",
		[typeof(RefreshTokenAuthenticationAgent)] = "Refresh Token Authentication",
		[typeof(BrowserAuthenticationAgent)] = "Browser Authentication",
		[typeof(ApiClientInfoAgent)] = "API Client Information",
		[typeof(StaticDataAgent)] = "Custom Field Definitions (Built-In)",
		[typeof(UserAgent_Active)] = "Users (Active)",
		[typeof(UserAgent_Archived)] = "Users (Archived)",
		[typeof(PersonCustomFieldDefinitionAgent)] = "Contact Custom Field Definitions",
		[typeof(CompanyCustomFieldDefinitionAgent)] = "Account Custom Field Definitions",
		[typeof(PersonContactAgent_Active)] = "Contacts (Active)",
		[typeof(PersonContactAgent_Archived)] = "Contacts (Archived)",
		[typeof(CompanyContactAgent_Active)] = "Accounts (Active)",
		[typeof(CompanyContactAgent_Archived)] = "Accounts (Archived)",
		[typeof(MatterAgent<MatterCache_Active, ActivePacketStatusProvider>)] = "Matters (Active)",
		[typeof(MatterAgent<MatterCache_Archived, ArchivedPacketStatusProvider>)] = "Matters (Archived)",
		[typeof(MatterParticipatingContactAgent)] = "Matter Relationships",
		[typeof(EmailCommunicationAgent)] = "Emails",
		[typeof(PhoneCommunicationAgent)] = "Call Logs",
		[typeof(MessageCommunicationAgent)] = "Messages",
		[typeof(TimeActivityTemplateAgent_Active)] = "Time Activity Templates (Active)",
		[typeof(TimeActivityTemplateAgent_Archived)] = "Time Activity Templates (Archived)",
		[typeof(ExpenseActivityTemplateAgent_Active)] = "Expense Activity Templates (Active)",
		[typeof(ExpenseActivityTemplateAgent_Archived)] = "Expense Activity Templates (Archived)",
		[typeof(FeeActivityTemplateAgent_Active)] = "Fee Activity Templates (Active)",
		[typeof(FeeActivityTemplateAgent_Archived)] = "Fee Activity Templates (Archived)",
		[typeof(FinancialAccountAgent)] = "Bank Accounts",
		[typeof(FinancialTransactionAgent)] = "Payments",
	};
}
