/*
 * Fixes the generic join option to SecurityPacket, ContactPacket and SecurityPacket; adds no
 * members.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_ContactSecurity : JoinPacketEngineOption<
	SecurityPacket, ContactPacket, SecurityPacket
	>
{
}
