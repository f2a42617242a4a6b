// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.AI.Properties;

/// <summary>
/// The values of the hearing type custom field.
/// </summary>
public static class HearingTypes
{
	public const string Adoption_Finalization = nameof(Adoption_Finalization);
}
