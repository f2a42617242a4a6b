using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Utilities.DataValidation.Agents;

namespace UniversalMigrator.Utilities.DataValidation;

/// <summary>
/// Audits the data of the project database in one pass and reports every check together.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(InvokeAgent<AuditAgent>()));
}

internal class Localizer : OutputLocalizer
{
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		{ typeof(AuditAgent), "Data Validation" },
	};
}
