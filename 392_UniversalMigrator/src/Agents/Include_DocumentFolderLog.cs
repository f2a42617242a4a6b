/*
 * Empty record over JoinPacketEngineOption, typed over LogPacket, DocumentFolderPacket, then
 * LogPacket again; it adds no members.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_DocumentFolderLog : JoinPacketEngineOption<LogPacket, DocumentFolderPacket, LogPacket>
{
}
