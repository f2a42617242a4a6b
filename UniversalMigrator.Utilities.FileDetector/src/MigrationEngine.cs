// Not in the repository: the engine of the file detector, written from its options: one phase runs
// the inspector over the project's document file versions.
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Utilities.FileDetector;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(InvokeAgent<InspectorAgent>()));
}

internal class Localizer : OutputLocalizer
{
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		{ typeof(InspectorAgent), "File Detector" },
	};
}
