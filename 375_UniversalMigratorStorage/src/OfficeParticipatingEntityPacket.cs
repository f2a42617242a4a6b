/*
 * Links an office to a participant with a kind and role, and is valid only when the base and both
 * ids are valid.
 */
namespace UniversalMigrator.Storage;

public class OfficeParticipatingEntityPacket
	: Packet
{
	public OfficePacketId Office { get; set; } = new();
	public PolymorphicIdKindRole Participant { get; set; } = new();

	public override bool IsValid()
		=> base.IsValid()
		&& Office.IsValid()
		&& Participant.IsValid();
}
