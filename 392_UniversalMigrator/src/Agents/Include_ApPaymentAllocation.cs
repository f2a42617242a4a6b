/*
 * Empty record that adds no members to the PacketEngineOption base, typed over
 * ApPaymentAllocationPacket.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_ApPaymentAllocation : PacketEngineOption<ApPaymentAllocationPacket>
{
}
