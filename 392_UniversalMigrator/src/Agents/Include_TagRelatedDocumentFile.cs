/*
 * Fixes the generic join option to TagRelatedEntityPacket, TagPacket and DocumentFilePacket; adds
 * no members.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_TagRelatedDocumentFile : JoinPacketEngineOption<
	TagRelatedEntityPacket, TagPacket, DocumentFilePacket
	>
{
}
