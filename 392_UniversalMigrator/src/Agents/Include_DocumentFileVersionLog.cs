/*
 * Empty record over JoinPacketEngineOption, typed over LogPacket, DocumentFileVersionPacket, then
 * LogPacket again; it adds no members.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_DocumentFileVersionLog : JoinPacketEngineOption<LogPacket, DocumentFileVersionPacket, LogPacket>
{
}
