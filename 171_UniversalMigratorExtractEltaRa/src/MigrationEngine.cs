using UniversalMigrator.Engine;
using UniversalMigrator.Extract.EltaRa.Agents;

namespace UniversalMigrator.Extract.EltaRa;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database (or the office cache over it) on its own, so all run
	/// in one phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<ContactNoteAgent>(),
			InvokeAgent<ContactOutcomeNoteAgent>(),
			InvokeAgent<MatterActionNoteAgent>()));
}
