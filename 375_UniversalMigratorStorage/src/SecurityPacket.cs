/*
 * Pairs a permission with a participant id on a polymorphic packet.
 */
namespace UniversalMigrator.Storage;

public class SecurityPacket
	: PolymorphicPacket
{
	public SecurityPacketPermission Permission { get; set; } = new();
	public PolymorphicId Participant { get; set; } = new();
}
