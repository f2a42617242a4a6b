/*
 * Fixes the generic join option to SecurityPacket, DocumentFolderPacket and SecurityPacket; adds
 * no members.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_DocumentFolderSecurity : JoinPacketEngineOption<
	SecurityPacket, DocumentFolderPacket, SecurityPacket
	>
{
}
