/*
 * Empty record over JoinPacketEngineOption, typed over LogPacket, CustomObjectInstancePacket, then
 * LogPacket again; it adds no members.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_CustomObjectInstanceLog : JoinPacketEngineOption<LogPacket, CustomObjectInstancePacket, LogPacket>
{
}
