// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.AI.Properties;

/// <summary>
/// The wording of the <see cref="FinalHearingStep"/>: the subjects of its work, the titles of its documents and the descriptions of its charges.
/// </summary>
public static class FinalHearingStepResource
{
	public const string corrections_subject = nameof(corrections_subject);
	public const string exemplification_description = nameof(exemplification_description);
	public const string fc_final_hearing_subject = nameof(fc_final_hearing_subject);
	public const string final_hearing_subject = nameof(final_hearing_subject);
	public const string receive_decree_subject = nameof(receive_decree_subject);
	public const string signed_decree_title = nameof(signed_decree_title);
}
