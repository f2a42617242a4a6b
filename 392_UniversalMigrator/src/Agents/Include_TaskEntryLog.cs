/*
 * Empty record over JoinPacketEngineOption, typed over LogPacket, TaskEntryPacket, then LogPacket
 * again; it adds no members.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_TaskEntryLog : JoinPacketEngineOption<LogPacket, TaskEntryPacket, LogPacket>
{
}
