/*
 * Empty abstract base for participant packets.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public abstract class ParticipantPacket : Packet
{

}
