// Text table: its text is not in this repository. Each caption gives its own name (nameof), so the
// documents stay distinct; no text of the outside product is written here.
namespace UniversalMigrator.Extract.Simulation.Storylines;

/// <summary>
/// The captions of the documents that the estate, conservatorship and court visitor steps file. The
/// project imports this class statically, so the steps call each caption by its short name.
/// </summary>
public static class Captions
{
	public static string CaptionNoteForPetition() => nameof(CaptionNoteForPetition);
	public static string CourtVisitorReport() => nameof(CourtVisitorReport);
	public static string CreditorClaimCaption() => nameof(CreditorClaimCaption);
	public static string CreditorNoticeCaption() => nameof(CreditorNoticeCaption);
	public static string InventoryCaption() => nameof(InventoryCaption);
	public static string PetitionCaption() => nameof(PetitionCaption);
	public static string PetitionForHearingCaption() => nameof(PetitionForHearingCaption);
}
