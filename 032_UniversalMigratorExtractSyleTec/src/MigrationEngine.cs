/*
 * Defines the SyleTec extract's custom migration work as engine phases built from agent
 * invocations. It extends MigrationEngineBase, typed with its options and with the Localizer that
 * supplies display names for agents.
 */
using UniversalMigrator.Engine;
using System.Collections.Generic;
using UniversalMigrator.Extract.SyleTec.Agents;

namespace UniversalMigrator.Extract.SyleTec
{
	internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
	{
		protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
		{
			// CreatePhases receives one phase here, so all 27 agents belong to the same phase.
			// Each agent is given to InvokeAgent as a type argument, and StaticDataAgent is listed
			// last.
			return CreatePhases(
				CreatePhase
				(
					InvokeAgent<ChartOfAccountAgent>(),
					InvokeAgent<ContactAgent>(),
					InvokeAgent<ContactAliasAgent>(),
					InvokeAgent<ContactCategoryAgent>(),
					InvokeAgent<ContactCategoryParticipatingContactAgent>(),
					InvokeAgent<ContactEmailAddressAgentAgent>(),
					InvokeAgent<ContactPhoneAddressAgentAgent>(),
					InvokeAgent<ContactPostalAddressAgentAgent>(),
					InvokeAgent<CustomFieldDefinitionAgent>(),
					InvokeAgent<CustomFieldValueAgent>(),
					InvokeAgent<DocumentCategoryAgent>(),
					InvokeAgent<GenderAgent>(),
					InvokeAgent<InvoiceAgent>(),
					InvokeAgent<MatterAgent>(),
					InvokeAgent<MatterOriginatingUserAgent>(),
					InvokeAgent<MatterResponsibleUserAgent>(),
					InvokeAgent<MatterParticipatingContactAgent>(),
					InvokeAgent<MatterParticipatingUserAgent>(),
					InvokeAgent<NoteAgent>(),
					InvokeAgent<NoteDiaryAgent>(),
					InvokeAgent<OfficeAgent>(),
					InvokeAgent<PracticeAreaAgent>(),
					InvokeAgent<RateClassAgent>(),
					InvokeAgent<UserAgent>(),
					InvokeAgent<UserCategoryAgent>(),
					InvokeAgent<UserDepartmentAgent>(),
					InvokeAgent<StaticDataAgent>()
				)
			);
		}
	}
}
