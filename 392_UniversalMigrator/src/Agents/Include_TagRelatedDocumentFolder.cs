/*
 * Fixes the generic join option to TagRelatedEntityPacket, TagPacket and DocumentFolderPacket;
 * adds no members.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_TagRelatedDocumentFolder : JoinPacketEngineOption<
	TagRelatedEntityPacket, TagPacket, DocumentFolderPacket
	>
{
}
