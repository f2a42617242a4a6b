/*
 * Fixes the generic join option to SecurityPacket, DocumentFileVersionPacket and SecurityPacket;
 * adds no members.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_DocumentFileVersionSecurity : JoinPacketEngineOption<
	SecurityPacket, DocumentFileVersionPacket, SecurityPacket
	>
{
}
