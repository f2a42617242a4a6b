// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.AI.Properties;

/// <summary>
/// The custom field names and charge descriptions that the family court steps share.
/// </summary>
public static class Identity
{
	public const string bond_review = nameof(bond_review);
	public const string draft_petition = nameof(draft_petition);
	public const string process_server_fee = nameof(process_server_fee);
}
