/*
 * Empty record that adds no members to the PacketEngineOption base, typed over ApPaymentPacket.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_ApPayment : PacketEngineOption<ApPaymentPacket>
{
}
