/*
 * Empty record over JoinPacketEngineOption, typed over NotePacket, TaskEntryPacket, then
 * NotePacket again; it adds no members.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_TaskEntryNote : JoinPacketEngineOption<NotePacket, TaskEntryPacket, NotePacket>
{
}
