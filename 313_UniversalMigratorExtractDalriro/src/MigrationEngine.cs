/*
 * Gives the shared engine base this extractor's agents in a single phase. They cover static data
 * and users, offices, departments and currencies, contacts and accounts, matters with their
 * stages, participants and offices, opportunities with their stages, tasks, and communications.
 */
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Dalriro.Agents;

namespace UniversalMigrator.Extract.Dalriro;

/// <summary>
/// Inherits phase running from the base, which takes the list from the override below. The type
/// arguments pick this extractor's options and localizer.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database (or a cache over it) on its own, so all run in one
	/// phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<UserCategoryAgent>(),
			InvokeAgent<UserCategoryRelatedUserAgent>(),
			InvokeAgent<OfficeAgent>(),
			InvokeAgent<DepartmentAgent>(),
			InvokeAgent<CurrencyAgent>(),
			InvokeAgent<ContactCategoryAgent>(),
			InvokeAgent<ContactIndustryAgent>(),
			InvokeAgent<AccountAgent>(),
			InvokeAgent<PartyAgent>(),
			InvokeAgent<ClientAgent>(),
			InvokeAgent<ContactRelatedContactAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<MatterStageAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterParticipatingContactAgent>(),
			InvokeAgent<MatterParticipatingUserAgent>(),
			InvokeAgent<MatterRelatedOfficeAgent>(),
			InvokeAgent<MatterOpportunityStageAgent>(),
			InvokeAgent<MatterOpportunityAgent>(),
			InvokeAgent<TaskEntryCategoryAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<CommunicationAgent>(),
			InvokeAgent<CommunicationRelatedUserAgent>()));
}
