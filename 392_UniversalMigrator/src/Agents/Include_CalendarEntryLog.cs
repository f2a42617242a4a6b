/*
 * Empty record over JoinPacketEngineOption, typed over LogPacket, CalendarEntryPacket, then
 * LogPacket again; it adds no members.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_CalendarEntryLog : JoinPacketEngineOption<LogPacket, CalendarEntryPacket, LogPacket>
{
}
