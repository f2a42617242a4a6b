/*
 * Holds matter categories, which can nest under a parent category, and links between a category
 * and a participant. The link counts as valid only when both its category reference and its
 * participant are valid. A helper builds a subject string that marks a category as imported.
 */
namespace UniversalMigrator.Storage;

public class MatterCategoryPacket : CategoryPacket,
    IParentCategoryPacket<MatterCategoryPacket,MatterCategoryPacketId>
{
	//=========================================================================================================================
	#region PROPERTIES_EXPLICIT
	MatterCategoryPacketId IParentCategoryPacket<MatterCategoryPacket,MatterCategoryPacketId>.ParentCategory
	{
		// Code that works through the parent-category interface reads and writes the same value as
		// ParentMatterCategory, so both routes share one stored reference.
		get => ParentMatterCategory;
		set => ParentMatterCategory = value;
	}
	#endregion
	//=========================================================================================================================
	#region PROPERTIES_INLINE
	public MatterCategoryPacketId ParentMatterCategory { get; set; } = new MatterCategoryPacketId();
	#endregion
}

public class MatterCategoryParticipatingEntityPacket : Packet
{
	//=========================================================================================================================
	#region PROPERTIES_INLINE
	public MatterCategoryPacketId MatterCategory { get; set; } = new MatterCategoryPacketId();
	/// <summary>
	/// As a PolymorphicIdKindRole, the participant must have both Id and Type set before IsValid
	/// passes.
	/// </summary>
	public PolymorphicIdKindRole Participant { get; set; } = new PolymorphicIdKindRole();
	#endregion
	//=========================================================================================================================
	#region METHODS

	public override bool IsValid()
	{
		return base.IsValid() &&
			MatterCategory.IsValid() &&
			Participant.IsValid();
	}

	#endregion
}

public static class MatterCategoryParticipatingEntityPacketKind
{
	/// <summary>
	/// These are the two Kind strings a participant link can carry, "Parent" and "Child".
	/// </summary>
	public static string Parent { get; } = "Parent";
	public static string Child { get; } = "Child";
}

public static class MatterCategoryPacketSubject
{
	public static string ForId(string Id)
	{
		// ForId("42") returns "[IMPORTED]:[MATTER:CATEGORY:42]", and a blank Id still leaves the
		// brackets in place.
		return $"[IMPORTED]:[MATTER:CATEGORY:{Id}]";
	}
}
