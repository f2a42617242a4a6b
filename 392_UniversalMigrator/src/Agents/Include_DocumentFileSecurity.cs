/*
 * Fixes the generic join option to SecurityPacket, DocumentFilePacket and SecurityPacket; adds no
 * members.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_DocumentFileSecurity : JoinPacketEngineOption<
	SecurityPacket, DocumentFilePacket, SecurityPacket
	>
{
}
