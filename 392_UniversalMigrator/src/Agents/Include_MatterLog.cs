/*
 * Empty record over JoinPacketEngineOption, typed over LogPacket, MatterPacket, then LogPacket
 * again; it adds no members.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_MatterLog : JoinPacketEngineOption<LogPacket, MatterPacket, LogPacket>
{
}
