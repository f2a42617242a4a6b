/*
 * Holds tags, which can nest under a parent tag, and links from a tag to any record named by Id
 * and Type. A link is valid only when both its references are valid.
 */
namespace UniversalMigrator.Storage;


public class TagPacket : CategoryPacket,
     IParentCategoryPacket<TagPacket,TagPacketId>
{
	//=========================================================================================================================
	#region PROPERTIES_EXPLICIT
	TagPacketId IParentCategoryPacket<TagPacket,TagPacketId>.ParentCategory
	{
		// The interface's ParentCategory reads and writes ParentTag.
		get => ParentTag;
		set => ParentTag = value;
	}
	#endregion
	//=========================================================================================================================
	#region PROPERTIES_INLINE
	public TagPacketId ParentTag { get; set; } = new TagPacketId();
	#endregion
}

public class TagRelatedEntityPacket:Packet
{
	//=========================================================================================================================
	#region PROPERTIES_INLINE
	public TagPacketId Tag { get; set; } = new TagPacketId();
	/// <summary>
	/// RelatedTo is a PolymorphicId, so it needs both Id and Type set to be valid.
	/// </summary>
	public PolymorphicId RelatedTo { get; set; } = new PolymorphicId();
	#endregion
	//=========================================================================================================================
	#region METHODS

	public override bool IsValid()
	{
		// A blank tag Id, or a related record missing its Id or Type, makes the link invalid.
		return base.IsValid() &&
			Tag.IsValid() &&
			RelatedTo.IsValid();
	}

	#endregion
}
