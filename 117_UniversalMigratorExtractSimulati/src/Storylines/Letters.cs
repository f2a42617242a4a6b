// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.Storylines;

/// <summary>
/// The subjects of the letters that the estate and conservatorship steps send.
/// </summary>
public static class Letters
{
	public const string Caring_claims_are_on_their_way_to_creditors = nameof(Caring_claims_are_on_their_way_to_creditors);
	public const string We_have_filed_the_petition_for_your_case_manager_now = nameof(We_have_filed_the_petition_for_your_case_manager_now);
}
