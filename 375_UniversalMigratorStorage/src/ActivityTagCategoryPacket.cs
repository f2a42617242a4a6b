/*
 * Activity tag category that can nest under another category of the same kind.
 */
namespace UniversalMigrator.Storage;

public class ActivityTagCategoryPacket : CategoryPacket, IParentCategoryPacket<ActivityTagCategoryPacket, ActivityTagCategoryPacketId>
{
	/// <summary>
	/// Maps the generic ParentCategory onto ParentActivityTagCategory, so both names read and write
	/// one stored id.
	/// </summary>
	ActivityTagCategoryPacketId IParentCategoryPacket<ActivityTagCategoryPacket, ActivityTagCategoryPacketId>.ParentCategory { get => ParentActivityTagCategory; set => ParentActivityTagCategory = value; }
	public ActivityTagCategoryPacketId ParentActivityTagCategory { get; set; } = new();
}
