// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.Data;

/// <summary>
/// The words that the firm roster is named with.
/// </summary>
public static class StaffRosterNames
{
	public const string Law_Firm_Name_Suffix = nameof(Law_Firm_Name_Suffix);
}
