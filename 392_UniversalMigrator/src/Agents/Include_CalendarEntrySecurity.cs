/*
 * Fixes the generic join option to SecurityPacket, CalendarEntryPacket and SecurityPacket; adds no
 * members.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_CalendarEntrySecurity : JoinPacketEngineOption<
	SecurityPacket, CalendarEntryPacket, SecurityPacket
	>
{
}
