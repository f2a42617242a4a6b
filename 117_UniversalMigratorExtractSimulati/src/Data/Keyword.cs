// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.Data;

/// <summary>
/// The values of the liability and risk custom fields that the scenario steps compare against.
/// </summary>
public static class Keyword
{
	public const string Joint = nameof(Joint);
	public const string Litigious = nameof(Litigious);
	public const string Sole = nameof(Sole);
}
