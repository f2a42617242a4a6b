// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.AI.Properties;

/// <summary>
/// The wording of the <see cref="DraftDecreeStep"/>: the subjects of its work, the titles of its documents and the descriptions of its charges.
/// </summary>
public static class DraftDecreeStepResource
{
	public const string coe_subject_prefix = nameof(coe_subject_prefix);
	public const string decree_order_title = nameof(decree_order_title);
	public const string final_decree_title = nameof(final_decree_title);
	public const string review_decree_subject = nameof(review_decree_subject);
	public const string revise_decree_subject = nameof(revise_decree_subject);
	public const string send_proposed_subject = nameof(send_proposed_subject);
}
