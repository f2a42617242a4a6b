/*
 * Empty abstract base for relative packets.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public abstract class RelativePacket : Packet
{

}
