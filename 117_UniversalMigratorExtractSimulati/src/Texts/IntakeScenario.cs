// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The names of the work of the intake steps: the inquiry call, the consultation and the rejection.
/// </summary>
public static class IntakeScenario
{
	public const string Consultation = nameof(Consultation);
	public const string InquiryCall = nameof(InquiryCall);
	public const string Rejection = nameof(Rejection);
}
