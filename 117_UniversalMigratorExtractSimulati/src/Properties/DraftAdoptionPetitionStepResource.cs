// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.AI.Properties;

/// <summary>
/// The wording of the <see cref="DraftAdoptionPetitionStep"/>: the subjects of its work, the titles of its documents and the descriptions of its charges.
/// </summary>
public static class DraftAdoptionPetitionStepResource
{
	public const string adoption_petition_title = nameof(adoption_petition_title);
	public const string attempt_service_subject = nameof(attempt_service_subject);
	public const string build_packet_subject = nameof(build_packet_subject);
	public const string dispatch_service_subject = nameof(dispatch_service_subject);
	public const string draft_adoption_subject = nameof(draft_adoption_subject);
	public const string packet_assembly_description = nameof(packet_assembly_description);
	public const string preflight_subject = nameof(preflight_subject);
	public const string proof_of_service_title = nameof(proof_of_service_title);
	public const string rebuild_packet_subject = nameof(rebuild_packet_subject);
	public const string review_petition_subject = nameof(review_petition_subject);
	public const string revise_petition_subject = nameof(revise_petition_subject);
}
