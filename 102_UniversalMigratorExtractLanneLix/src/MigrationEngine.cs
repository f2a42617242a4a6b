using UniversalMigrator.Engine;
using UniversalMigrator.Extract.LanneLix.Agents;

namespace UniversalMigrator.Extract.LanneLix;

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
			InvokeAgent<ClientContactAgent>(),
			InvokeAgent<MatterAgent>()));
}
