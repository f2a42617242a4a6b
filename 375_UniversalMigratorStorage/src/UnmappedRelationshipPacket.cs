/*
 * Records a parent-to-child relationship between two records, each given by type, id, kind and
 * role. It is valid only when both sides have an Id and a Type.
 */
namespace UniversalMigrator.Storage;

public class UnmappedRelationshipPacket : Packet
{
	//=========================================================================================================================
	#region PROPERTIES_INLINE
	public PolymorphicIdKindRole Parent { get; set; } = new PolymorphicIdKindRole();
	public PolymorphicIdKindRole Child { get; set; } = new PolymorphicIdKindRole();
	#endregion
	//=========================================================================================================================
	#region METHODS

	public override bool IsValid()
	{
		// Each side must pass PolymorphicId's check, which requires a non-blank Id and Type.
		return base.IsValid() &&
			Parent.IsValid() &&
			Child.IsValid();
	}

	#endregion
}
