/*
 * Empty record over JoinPacketEngineOption, typed over NotePacket, DocumentFilePacket, then
 * NotePacket again; it adds no members.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_DocumentFileNote : JoinPacketEngineOption<NotePacket, DocumentFilePacket, NotePacket>
{
}
