using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Proclaim.Agents;

namespace UniversalMigrator.Extract.Proclaim;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database through its caches on its own, so all run in one
	/// phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterParticipatingContactAgent>(),
			InvokeAgent<MatterCustomFieldGroupAgent>(),
			InvokeAgent<MatterCustomFieldDefinitionAgent>(),
			InvokeAgent<MatterCustomFieldPresetAgent>(),
			InvokeAgent<MatterCustomFieldValueAgent>(),
			InvokeAgent<HistoryAgent>()));
}
