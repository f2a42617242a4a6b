// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.Storylines;

/// <summary>
/// The names of the documents and versions that the estate and conservatorship steps file.
/// </summary>
public static class Documents
{
	public const string Caring_claims_report = nameof(Caring_claims_report);
	public const string Estate_planning_instrument_fully_drafted_and_ready_for_signature = nameof(Estate_planning_instrument_fully_drafted_and_ready_for_signature);
	public const string Order_continuing_the_voluntary_temporary_guardianship = nameof(Order_continuing_the_voluntary_temporary_guardianship);
	public const string Order_denying_written_hearing = nameof(Order_denying_written_hearing);
	public const string Order_granting_written_hearing = nameof(Order_granting_written_hearing);
	public const string Order_terminating_the_voluntary_temporary_guardianship = nameof(Order_terminating_the_voluntary_temporary_guardianship);
}
