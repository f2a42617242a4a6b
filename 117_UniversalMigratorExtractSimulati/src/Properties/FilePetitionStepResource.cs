// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.AI.Properties;

/// <summary>
/// The wording of the <see cref="FilePetitionStep"/>: the subjects of its work, the titles of its documents and the descriptions of its charges.
/// </summary>
public static class FilePetitionStepResource
{
	public const string file_with_court_subject = nameof(file_with_court_subject);
	public const string filing_fee_description = nameof(filing_fee_description);
	public const string filing_receipt_title = nameof(filing_receipt_title);
	public const string refile_subject = nameof(refile_subject);
}
