/*
 * Supplies the Selrelin extraction engine's custom phases: a single phase built from thirteen
 * InvokeAgent calls. The options and localizer types are fixed by the MigrationEngineBase type
 * arguments. Adding an agent means adding one more InvokeAgent call to that list.
 */
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Selrelin.Agents;

namespace UniversalMigrator.Extract.Selrelin;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database on its own, so all run in one phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<MatterStageAgent>(),
			InvokeAgent<DocumentCategoryAgent>(),
			InvokeAgent<ContactCustomFieldDefinitionAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<ContactCustomFieldValueAgent>(),
			InvokeAgent<MatterCustomFieldDefinitionAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterCustomFieldValueAgent>(),
			InvokeAgent<MatterParticipatingContactAgent>(),
			InvokeAgent<ActivityAgent>(),
			InvokeAgent<DocumentFileAgent>()));
}
