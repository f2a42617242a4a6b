// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.Storylines;

/// <summary>
/// The names of the trust instruments.
/// </summary>
public static class Trusts
{
	public const string The_Living_Trust = nameof(The_Living_Trust);
}
