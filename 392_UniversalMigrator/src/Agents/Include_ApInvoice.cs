/*
 * Empty record that adds no members to the PacketEngineOption base, typed over ApInvoicePacket.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_ApInvoice : PacketEngineOption<ApInvoicePacket>
{
}
