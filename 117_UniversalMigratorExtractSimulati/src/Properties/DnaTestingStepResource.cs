// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.AI.Properties;

/// <summary>
/// The wording of the <see cref="DnaTestingStep"/>: the subjects of its work, the titles of its documents and the descriptions of its charges.
/// </summary>
public static class DnaTestingStepResource
{
	public const string arrange_sample_subject = nameof(arrange_sample_subject);
	public const string client_tell_exclude_subject = nameof(client_tell_exclude_subject);
	public const string client_tell_include_subject = nameof(client_tell_include_subject);
	public const string coope_not_agree_subject = nameof(coope_not_agree_subject);
	public const string lab_fee_description = nameof(lab_fee_description);
	public const string tag_relationships = nameof(tag_relationships);
	public const string tag_relationships_excluded = nameof(tag_relationships_excluded);
	public const string testing_report_title = nameof(testing_report_title);
	public const string testing_results_subject = nameof(testing_results_subject);
}
