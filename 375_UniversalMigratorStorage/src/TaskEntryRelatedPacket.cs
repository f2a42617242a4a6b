/*
 * Base for packets tied to a task entry, which requires that task entry id to be valid.
 */
namespace UniversalMigrator.Storage;

public abstract class TaskEntryRelatedPacket
	: Packet
{
	public TaskEntryPacketId TaskEntry { get; set; } = new();

	public override bool IsValid()
		=> base.IsValid()
		&& TaskEntry.IsValid();
}
