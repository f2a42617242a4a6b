using UniversalMigrator.Engine;
using UniversalMigrator.Extract.LawLogix.Agents;

namespace UniversalMigrator.Extract.LawLogix;

/// <summary>
/// Runs the LawLogix agents. Each reads the legacy database (and its caches) on its own, so all run
/// in one phase.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<ClientAgent>(),
			InvokeAgent<AddressPhoneAgent>(),
			InvokeAgent<AddressPostalAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<ProcessAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterNoteAgent>(),
			InvokeAgent<DocumentCategoryAgent>(),
			InvokeAgent<DocumentFileAgent>(),
			InvokeAgent<TaskEntryAgent>()));
}
