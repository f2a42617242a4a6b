/*
 * Relates a task entry to any entity and adds the target id to the validity check.
 */
namespace UniversalMigrator.Storage;

public class TaskEntryRelatedEntityPacket
	: TaskEntryRelatedPacket
{
	public PolymorphicId RelatedTo { get; set; } = new();

	public override bool IsValid()
		=> base.IsValid()
		&& RelatedTo.IsValid();
}
