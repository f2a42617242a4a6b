/*
 * Empty record over JoinPacketEngineOption, typed over NotePacket, DocumentFolderPacket, then
 * NotePacket again; it adds no members.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_DocumentFolderNote : JoinPacketEngineOption<NotePacket, DocumentFolderPacket, NotePacket>
{
}
