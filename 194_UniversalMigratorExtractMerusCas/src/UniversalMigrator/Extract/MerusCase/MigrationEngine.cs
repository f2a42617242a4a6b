using System.Collections.Generic;
using UniversalMigrator.Common.MerusCase.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.MerusCase.Agents;

namespace UniversalMigrator.Extract.MerusCase;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, whose caches and queries read the
	/// service through the default client that these phases resolve. Contacts are read through the
	/// contact cache that gathers every contact the other records name; the person and company
	/// list agents read the same contacts again under the same ids, so they are not started.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<SessionTokenAuthenticationAgent>(),
			InvokeAgent<UserAuthenticationAgent>(),
			InvokeAgent<BotClickerAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<ContactCategoryAgent_PartyGroup>(),
			InvokeAgent<ContactCategoryAgent_PeopleType>(),
			InvokeAgent<ContactAgent_Contact>(),
			InvokeAgent<ContactCustomFieldValueAgent_Contact>(),
			InvokeAgent<CourtContactAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<MatterStageAgent>(),
			InvokeAgent<MatterCategoryAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterCustomFieldDefinitionAgent>(),
			InvokeAgent<MatterCustomFieldValueAgent>(),
			InvokeAgent<MatterParticipatingContactAgent>(),
			InvokeAgent<DamageCustomObjectDefinitionAgent>(),
			InvokeAgent<DamageCustomObjectInstanceAgent>(),
			InvokeAgent<InjuryCustomObjectDefinitionAgent>(),
			InvokeAgent<InjuryCustomObjectInstanceAgent>(),
			InvokeAgent<GeneralIncidentCustomObjectDefinitionAgent>(),
			InvokeAgent<GeneralIncidentCustomObjectInstanceAgent>(),
			InvokeAgent<SettlementCustomObjectDefinitionAgent>(),
			InvokeAgent<SettlementCustomObjectInstanceAgent>(),
			InvokeAgent<VehicleAccidentCustomObjectDefinitionAgent>(),
			InvokeAgent<VehicleAccidentCustomObjectInstanceAgent>(),
			InvokeAgent<CalendarEntryCategoryAgent>(),
			InvokeAgent<CalendarEntryAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<ActivityListAgent>(),
			InvokeAgent<CommunicationAgent>(),
			InvokeAgent<LedgerEntryAgent>(),
			InvokeAgent<InvoiceAgent>(),
			InvokeAgent<InvoiceDocumentFileAgent>()));
}
