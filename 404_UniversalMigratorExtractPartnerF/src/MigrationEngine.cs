/*
 * Runs every extracting agent of this source in one ordinary phase, with no locked sign-in phase
 * before it. The agents cover user categories, users, branches, departments, practice areas,
 * lookups, statuses, categories, custom fields, contacts and their links, addresses, active and
 * archived matters, time entries and communications.
 */
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.PartnerForWindows.Agents;

namespace UniversalMigrator.Extract.PartnerForWindows;

/// <summary>
/// The engine for this source, typed on its options and on its Localizer.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database through its caches on its own, so all run in one
	/// phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<UserCategoryAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<BranchAgent>(),
			InvokeAgent<BranchFromMatterAgent>(),
			InvokeAgent<DepartmentAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<PracticeAreaFromMatterAgent>(),
			InvokeAgent<CommonLookupAgent>(),
			InvokeAgent<CustomStatusFromMatterAgent>(),
			InvokeAgent<RaceAgent>(),
			InvokeAgent<DisabilityStatusAgent>(),
			InvokeAgent<ContactCategoryAgent>(),
			InvokeAgent<CustomFieldDefinitionAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<ContactCategoryParticipatingContactAgent>(),
			InvokeAgent<ContactRelatedContactAgent>(),
			InvokeAgent<PostalAddressAgent>(),
			InvokeAgent<MatterActiveAgent>(),
			InvokeAgent<MatterArchivedAgent>(),
			InvokeAgent<CustomFieldValueAgent>(),
			InvokeAgent<TimeEntryTemplateAgent>(),
			InvokeAgent<TimeEntryAgent>(),
			InvokeAgent<CommunicationAgent>(),
			InvokeAgent<CommunicationParticipatingEmailerAgent>()));
}
