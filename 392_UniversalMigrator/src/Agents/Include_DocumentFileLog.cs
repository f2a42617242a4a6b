/*
 * Empty record over JoinPacketEngineOption, typed over LogPacket, DocumentFilePacket, then
 * LogPacket again; it adds no members.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_DocumentFileLog : JoinPacketEngineOption<LogPacket, DocumentFilePacket, LogPacket>
{
}
