// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.AI.Properties;

/// <summary>
/// The values of the out-of-state relation custom field.
/// </summary>
public static class OutOfStateRelationTypes
{
	public const string Yes = nameof(Yes);
}
