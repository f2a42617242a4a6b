/*
 * A practice area is a category packet that can nest under a parent practice area. The
 * parent-category interface reads and writes ParentPracticeArea.
 */
namespace UniversalMigrator.Storage;

public class PracticeAreaPacket : CategoryPacket,
     IParentCategoryPacket<PracticeAreaPacket,PracticeAreaPacketId>
{
	//=========================================================================================================================
	#region PROPERTIES_EXPLICIT
	PracticeAreaPacketId IParentCategoryPacket<PracticeAreaPacket,PracticeAreaPacketId>.ParentCategory
	{
		// Interface access and the named property share one stored reference.
		get => ParentPracticeArea;
		set => ParentPracticeArea = value;
	}
	#endregion
	//=========================================================================================================================
	#region PROPERTIES_INLINE
	public PracticeAreaPacketId ParentPracticeArea { get; set; } = new PracticeAreaPacketId();
	#endregion
}
