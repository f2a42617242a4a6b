/*
 * Assigns a task entry to any entity, and is valid only when the base and both ids are valid.
 */
namespace UniversalMigrator.Storage;

public class TaskEntryAssignedToEntityPacket
	: Packet
{
	public TaskEntryPacketId TaskEntry { get; set; } = new();
	public PolymorphicId AssignedTo { get; set; } = new();

	public override bool IsValid()
		=> base.IsValid()
		&& TaskEntry.IsValid()
		&& AssignedTo.IsValid();
}
