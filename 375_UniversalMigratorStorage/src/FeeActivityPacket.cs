/*
 * Fee activity tied to a template, with its own BillingUnit.
 */
namespace UniversalMigrator.Storage;

public class FeeActivityPacket : ActivityPacket
{
	public FeeActivityTemplatePacketId FeeActivityTemplate { get; set; } = new();
	public BillingUnit Unit { get; set; } = new();
}
