// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.AI.Properties;

/// <summary>
/// The wording of the <see cref="GuardianshipHearingStep"/>: the subjects of its work, the titles of its documents and the descriptions of its charges.
/// </summary>
public static class GuardianshipHearingStepResource
{
	public const string appointment_order_title = nameof(appointment_order_title);
	public const string denial_order_title = nameof(denial_order_title);
	public const string final_hearing_subject = nameof(final_hearing_subject);
}
