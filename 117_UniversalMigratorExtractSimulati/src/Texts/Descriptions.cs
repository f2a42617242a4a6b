// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The names of the document versions that the immigration steps add.
/// </summary>
public static class Descriptions
{
	public const string filed = nameof(filed);
	public const string I130_additional_evidence = nameof(I130_additional_evidence);
	public const string naturalization_interview_area_of_concern_resolved = nameof(naturalization_interview_area_of_concern_resolved);
}
