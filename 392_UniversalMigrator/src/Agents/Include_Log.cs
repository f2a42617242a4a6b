/*
 * Declares a packet-engine option for log packets, adding no members of its own.
 */
namespace UniversalMigrator.Agents;

using UniversalMigrator.Storage;

public record Include_Log : PacketEngineOption<LogPacket>;
