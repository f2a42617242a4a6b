using UniversalMigrator.Engine;
using UniversalMigrator.Extract.EDocs.Agents;

namespace UniversalMigrator.Extract.EDocs;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database through its caches on its own, so all run in one
	/// phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<UserCategoryParticipatingUserAgent>(),
			InvokeAgent<DocumentFileAgent>()));
}
