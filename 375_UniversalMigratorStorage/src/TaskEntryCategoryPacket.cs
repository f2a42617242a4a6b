/*
 * Defines a task category that may nest under a parent category; the interface's ParentCategory
 * reads and writes ParentTaskEntryCategory.
 */
namespace UniversalMigrator.Storage;

public class TaskEntryCategoryPacket
	: CategoryPacket
	, IParentCategoryPacket<TaskEntryCategoryPacket, TaskEntryCategoryPacketId>
{
	TaskEntryCategoryPacketId IParentCategoryPacket<TaskEntryCategoryPacket, TaskEntryCategoryPacketId>.ParentCategory
	{
		get => ParentTaskEntryCategory;
		set => ParentTaskEntryCategory = value;
	}

	public TaskEntryCategoryPacketId ParentTaskEntryCategory { get; set; } = new();
}
