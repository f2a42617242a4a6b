// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.AI.Properties;

/// <summary>
/// The wording of the <see cref="GuardianshipPetitionStep"/>: the subjects of its work, the titles of its documents and the descriptions of its charges.
/// </summary>
public static class GuardianshipPetitionStepResource
{
	public const string draft_petition_subject = nameof(draft_petition_subject);
	public const string file_with_court_subject = nameof(file_with_court_subject);
	public const string filing_fee_description = nameof(filing_fee_description);
	public const string guardianship_notice_subject = nameof(guardianship_notice_subject);
	public const string petition_title = nameof(petition_title);
	public const string refile_subject = nameof(refile_subject);
	public const string review_petition_subject = nameof(review_petition_subject);
	public const string revise_petition_subject = nameof(revise_petition_subject);
}
