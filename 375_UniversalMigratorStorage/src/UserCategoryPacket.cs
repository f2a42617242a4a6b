/*
 * Defines a user category with a text kind, nested under a parent category through the interface's
 * ParentCategory.
 */
namespace UniversalMigrator.Storage;

public class UserCategoryPacket
	: CategoryPacket
	, IParentCategoryPacket<UserCategoryPacket, UserCategoryPacketId>
	, IKind<string>
{
	UserCategoryPacketId IParentCategoryPacket<UserCategoryPacket, UserCategoryPacketId>.ParentCategory
	{
		get => ParentUserCategory;
		set => ParentUserCategory = value;
	}

	public string Kind { get; set; } = string.Empty;
	public UserCategoryPacketId ParentUserCategory { get; set; } = new();
}
