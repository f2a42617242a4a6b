/*
 * Empty record over JoinPacketEngineOption, typed over LogPacket, ContactPacket, then LogPacket
 * again; it adds no members.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_ContactLog : JoinPacketEngineOption<LogPacket, ContactPacket, LogPacket>
{
}
