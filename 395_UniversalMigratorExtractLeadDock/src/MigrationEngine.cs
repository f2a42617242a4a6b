/*
 * Sets up the engine's custom work as three phases of agents, returned in this order:
 * authentication agents, then the API client info agent, then extraction agents for contacts,
 * leads, matters, users and reference data.
 */
using UniversalMigrator.Common.LeadDocket.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.LeadDocket.Agents;

namespace UniversalMigrator.Extract.LeadDocket
{
	class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
	{
		/// <summary>
		/// The first two phases are built with CreateLockedPhase and the last with CreatePhase.
		/// Each agent is added through InvokeAgent, with its type as the generic argument.
		/// </summary>
		protected override System.Collections.Generic.IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
		{
			// Moving an agent into a different phase changes both the group it belongs to and
			// where it comes in the order of phases.
			return CreatePhases
			(
				CreateLockedPhase
				(
					InvokeAgent<AccessTokenAuthenticationAgent>(),
					InvokeAgent<ApiClientAuthenticationAgent>(),
					InvokeAgent<BotClickerAuthenticationAgent>()
				),

				CreateLockedPhase
				(
					InvokeAgent<ApiClientInfoAgent>()
				),

				CreatePhase
				(
					InvokeAgent<ContactCustomFieldDefinitionAgent>(),
					InvokeAgent<ContactCustomFieldValueAgent>(),
					InvokeAgent<GlActivityAgent>(),
					InvokeAgent<LeadFormDefinitionAgent>(),
				
					InvokeAgent<LeadSourcePresetAgent>(),
					InvokeAgent<MarketingSourcePresetAgent>(),
				
					InvokeAgent<MatterCustomFieldDefinitionAgent>(),
					InvokeAgent<MatterStage1Agent>(),
				
					InvokeAgent<OfficeAgent>(),
				
					InvokeAgent<PracticeAreaAgent>(),
					InvokeAgent<ReferralSourceAgent>(),
				
					InvokeAgent<TagAgent>(),
					InvokeAgent<UserAgent>(),
				
					InvokeAgent<StaticDataAgent>(),
					InvokeAgent<ContactSummaryAgent>(),
					InvokeAgent<LeadSummaryAgent>(),
					InvokeAgent<LeadDetailAgent>()
				
				)
			);
		}
	}
}
