// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.Situation;

/// <summary>
/// The custom field names that the estate steps tag the matter with.
/// </summary>
public static class Fields
{
	public const string Inventory_Value = nameof(Inventory_Value);
	public const string Total_Caring_Claims = nameof(Total_Caring_Claims);
}
