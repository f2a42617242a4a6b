/*
 * Template giving fee activities a default override and BillingUnit.
 */
namespace UniversalMigrator.Storage;

public class FeeActivityTemplatePacket : ActivityTemplatePacket
{
	public BillingUnit Unit { get; set; } = new();
}
