/*
 * Empty record that adds no members to the PacketEngineOption base, typed over ArInvoicePacket.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_ArInvoice : PacketEngineOption<ArInvoicePacket>
{
}
