// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The subjects of the letters that the immigration steps receive.
/// </summary>
public static class Subjects
{
	public const string Notice_to_Appear = nameof(Notice_to_Appear);
}
