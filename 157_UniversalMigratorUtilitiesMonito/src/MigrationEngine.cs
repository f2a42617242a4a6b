using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Utilities.Monitor.RestoreProgress.Agents;

namespace UniversalMigrator.Utilities.Monitor.RestoreProgress;

/// <summary>
/// Watches the rows an injection works on until the run is cancelled.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(InvokeAgent<MetricAgent>()));
}

internal class Localizer : OutputLocalizer
{
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		{ typeof(MetricAgent), "Restore Progress" },
	};
}
