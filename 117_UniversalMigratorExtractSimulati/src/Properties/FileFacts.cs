// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.AI.Properties;

/// <summary>
/// The custom field names of the facts that the family court steps read from the matter.
/// </summary>
public static class FileFacts
{
	public const string bond_required = nameof(bond_required);
	public const string court_delay_days = nameof(court_delay_days);
	public const string hearing_type = nameof(hearing_type);
	public const string out_of_state_relation = nameof(out_of_state_relation);
}
