/*
 * Empty record over JoinPacketEngineOption, typed over NotePacket, DocumentFileVersionPacket, then
 * NotePacket again; it adds no members.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_DocumentFileVersionNote : JoinPacketEngineOption<NotePacket, DocumentFileVersionPacket, NotePacket>
{
}
