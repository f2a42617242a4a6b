// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.AI.Properties;

/// <summary>
/// The wording of the <see cref="DraftPetitionStep"/>: the subjects of its work, the titles of its documents and the descriptions of its charges.
/// </summary>
public static class DraftPetitionStepResource
{
	public const string draft_petition_subject = nameof(draft_petition_subject);
	public const string petition_title = nameof(petition_title);
	public const string review_petition_subject = nameof(review_petition_subject);
	public const string revise_petition_subject = nameof(revise_petition_subject);
	public const string signature_packet_subject = nameof(signature_packet_subject);
}
