/*
 * Runs the engine with a single custom phase that invokes MetricAgent, and gives that agent the
 * friendly name "Backup Progress" through the localizer used for the engine's output.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Utilities.Monitor.BackupProgress.Agents;

namespace UniversalMigrator.Utilities.Monitor.BackupProgress;

/// <summary>
/// Watches the tables an extraction fills until the run is cancelled.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(InvokeAgent<MetricAgent>()));
}

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Only MetricAgent is in this map, so any other type gets no friendly name from it.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		{ typeof(MetricAgent), "Backup Progress" },
	};
}
