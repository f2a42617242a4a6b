// Not in the repository: the engine of the communication-to-document transform, written from its
// one agent (as the other transform, 323, runs its own): the conversions in the store are written
// out as .eml or .msg document files.
using UniversalMigrator.Engine;

namespace UniversalMigrator.Transform.Communication_To_DocumentFile;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(CreatePhase(InvokeAgent<ConversionAgent>()));
}

/// <summary>
/// Names the conversion agent in output.
/// </summary>
internal class Localizer : OutputLocalizer
{
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ConversionAgent)] = "Convert Communications to Document Files",
	};
}
