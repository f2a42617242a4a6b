/*
 * Holds note categories, which can nest under a parent category, and links between a note category
 * and a participant. A link is valid only when its category and participant references are both
 * valid.
 */
namespace UniversalMigrator.Storage;

public class NoteCategoryPacket : CategoryPacket,
    IParentCategoryPacket<NoteCategoryPacket, NoteCategoryPacketId>
{
	//=========================================================================================================================
	#region PROPERTIES_EXPLICIT
	NoteCategoryPacketId IParentCategoryPacket<NoteCategoryPacket,NoteCategoryPacketId>.ParentCategory
	{
		// Interface reads and writes go straight to ParentNoteCategory, so they share one stored
		// value.
		get => ParentNoteCategory;
		set => ParentNoteCategory = value;
	}
	#endregion
	//=========================================================================================================================
	#region PROPERTIES_INLINE
	public NoteCategoryPacketId ParentNoteCategory { get; set; } = new NoteCategoryPacketId();
	#endregion

	/// <summary>
	/// Each read returns the fixed category name "Note".
	/// </summary>
	public static string BillingNote { get => "Note"; }
}

public class NoteCategoryParticipatingEntityPacket : Packet
{
	//=========================================================================================================================
	#region PROPERTIES_INLINE
	public NoteCategoryPacketId NoteCategory { get; set; } = new NoteCategoryPacketId();
	/// <summary>
	/// The participant needs both Id and Type set before IsValid passes.
	/// </summary>
	public PolymorphicIdKindRole Participant { get; set; } = new PolymorphicIdKindRole();
	#endregion
	//=========================================================================================================================
	#region METHODS

	public override bool IsValid()
	{
		// A blank category Id makes the link invalid.
		return base.IsValid() &&
			NoteCategory.IsValid() &&
			Participant.IsValid();
	}

	#endregion
}
