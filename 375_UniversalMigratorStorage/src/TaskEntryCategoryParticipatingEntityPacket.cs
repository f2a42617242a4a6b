/*
 * Links a task category to a participant with a kind and role, and is valid only when the base and
 * both ids are valid.
 */
namespace UniversalMigrator.Storage;

public class TaskEntryCategoryParticipatingEntityPacket
	: Packet
{
	public TaskEntryCategoryPacketId TaskEntryCategory { get; set; } = new();
	public PolymorphicIdKindRole Participant { get; set; } = new();

	public override bool IsValid()
		=> base.IsValid()
		&& TaskEntryCategory.IsValid()
		&& Participant.IsValid();
}
