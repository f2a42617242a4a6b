/*
 * Fixes the generic join option to SecurityPacket, MatterPacket and SecurityPacket; adds no
 * members.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_MatterSecurity : JoinPacketEngineOption<
	SecurityPacket, MatterPacket, SecurityPacket
	>
{
}
