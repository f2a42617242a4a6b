// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.AI.Properties;

/// <summary>
/// The wording of the <see cref="GuardianshipInvestigationStep"/>: the subjects of its work, the titles of its documents and the descriptions of its charges.
/// </summary>
public static class GuardianshipInvestigationStepResource
{
	public const string caseworker_report_title = nameof(caseworker_report_title);
	public const string investigation_subject = nameof(investigation_subject);
}
