/*
 * Defines the extraction engine's custom phases by passing three groups of agents to CreatePhases.
 * The first group holds the access-token, API-client and bot-clicker authentication agents. The
 * second holds only the API client info agent. The third runs the entity extraction agents. The
 * first two groups are built with CreateLockedPhase and the last with CreatePhase, so
 * authentication and client info sit in phases separate from the bulk data agents.
 */
using UniversalMigrator.Common.Tornedex.Agents;
using UniversalMigrator.Extract.Tornedex.Agents;

namespace UniversalMigrator.Extract.Tornedex;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
	{
		return CreatePhases(new[]
		{
			CreateLockedPhase(new IMigrationEngineAction[]
			{
				InvokeAgent<AccessTokenAuthenticationAgent>(),
				InvokeAgent<ApiClientAuthenticationAgent>(),
				InvokeAgent<BotClickerAuthenticationAgent>(),
			}),
			CreateLockedPhase(new[]
			{
				InvokeAgent<ApiClientInfoAgent>(),
			}),
			CreatePhase(new IMigrationEngineAction[]
			{
				InvokeAgent<AccountAgent>(),
				InvokeAgent<CalendarEntryAgent>(),
				InvokeAgent<CalendarEntryCategoryAgent>(),
				InvokeAgent<CalendarEntryParticipantAgent>(),
				InvokeAgent<CommunicationAgent>(),
				InvokeAgent<CommunicationParticipantAgent>(),
				InvokeAgent<CommunicationDocumentFileAgent>(),
				InvokeAgent<ConnectionAgent>(),
				InvokeAgent<ContactAgent>(),
				InvokeAgent<PhoneCallAgent>(),
				InvokeAgent<PhoneCallParticipantAgent>(),
				InvokeAgent<RoleAgent>(),
				InvokeAgent<RoleMemberAgent>(),
				InvokeAgent<TaskEntryAgent>(),
				InvokeAgent<TeamAgent>(),
				InvokeAgent<TeamMemberAgent>(),
				InvokeAgent<SystemUserAgent>(),
				InvokeAgent<ArInvoiceAgent>(),
				InvokeAgent<BankAccountAgent>(),
				InvokeAgent<PaymentAgent>(),
				InvokeAgent<PaymentAllocationAgent>(),
				InvokeAgent<ActivityTagAgent>(),
				InvokeAgent<DisbursementAgent>(),
				InvokeAgent<ExpenseActivityAgent>(),
				InvokeAgent<ExpenseActivityTemplateAgent>(),
				InvokeAgent<FeeActivityAgent>(),
				InvokeAgent<FeeActivityTemplateAgent>(),
				InvokeAgent<RateClassAgent>(),
				InvokeAgent<TimeActivityAgent>(),
				InvokeAgent<TimeActivityTemplateAgent>(),
				InvokeAgent<AnnotationAgent>(),
				InvokeAgent<GenderPicklistAgent>(),
				InvokeAgent<MaritalStatusPicklistAgent>(),
				InvokeAgent<MatterAgent>(),
				InvokeAgent<MatterStageAgent>(),
				InvokeAgent<MatterRateAgent>(),
				InvokeAgent<OpposingPartyAgent>(),
				InvokeAgent<PracticeAreaAgent>(),
				InvokeAgent<AccountCustomFieldDefinitionAgent>(),
				InvokeAgent<ContactCustomFieldDefinitionAgent>(),
				InvokeAgent<MatterCustomFieldDefinitionAgent>(),
				InvokeAgent<StaticDataAgent>(),
				InvokeAgent<TestCodeAgent>(),
			}),
		});
	}
}
