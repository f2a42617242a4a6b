using UniversalMigrator.Engine;
using UniversalMigrator.Extract.FenteniaAccounting.Agents;

namespace UniversalMigrator.Extract.FenteniaAccounting;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database (or the client-matter cache over it) on its own, so
	/// all run in one phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<MatterAgent>()));
}
