using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Utilities.LinkValidation.Agents;

namespace UniversalMigrator.Utilities.LinkValidation;

/// <summary>
/// Counts the empty, valid and broken references of every table in one pass.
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
		{ typeof(MetricAgent), "Link Validation" },
	};
}
