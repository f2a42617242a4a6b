// Text table: its text is not in this repository. Each note gives its own name (nameof); no text of
// the outside product is written here.
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The notes a closed matter ends with.
/// </summary>
public static partial class ScenarioText
{
    public const string MatterClosedWithdrawn = nameof(MatterClosedWithdrawn);
    public const string MatterClosedSuccess = nameof(MatterClosedSuccess);
    public const string MatterClosedClientDecision = nameof(MatterClosedClientDecision);
    public const string MatterClosedNotDone = nameof(MatterClosedNotDone);
}
