using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Simulation.Agents;

namespace UniversalMigrator.Extract.Simulation;

/// <summary>
/// <see cref="IMigrationEngine"/> for <see cref="MigrationEngineOptions"/>: plays the simulated firm
/// (once per seed, see <see cref="Game_Resolved"/>) and extracts what it made.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// The agents run in the order that <see cref="SimulationFrames"/> writes its groups: the
	/// reference data, the firm and its staff, the contacts, the matters, and then what each matter
	/// holds.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<DocumentAgent>(),
			InvokeAgent<CommunicationAgent>(),
			InvokeAgent<NoteAgent>(),
			InvokeAgent<FinancialAgent>()));
}
