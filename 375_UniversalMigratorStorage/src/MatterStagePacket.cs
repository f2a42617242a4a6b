/*
 * A matter stage is a category packet with two parents. The parent-category interface reaches only
 * the parent stage, while the practice-area parent stays outside it.
 */
namespace UniversalMigrator.Storage;

public class MatterStagePacket : CategoryPacket,
    IParentCategoryPacket<MatterStagePacket, MatterStagePacketId>
{
	//=========================================================================================================================
	#region PROPERTIES_EXPLICIT
    MatterStagePacketId IParentCategoryPacket<MatterStagePacket,MatterStagePacketId>.ParentCategory
	{
		// Interface callers see ParentMatterStage here, never ParentPracticeArea.
		get => ParentMatterStage;
		set => ParentMatterStage = value;
	}
	#endregion
	//=========================================================================================================================
	#region PROPERTIES_INLINE
	public PracticeAreaPacketId ParentPracticeArea { get; set; } = new PracticeAreaPacketId();
	public MatterStagePacketId ParentMatterStage { get; set; } = new MatterStagePacketId();
	#endregion
}
