/*
 * Default values for expense activities; the nullable kind lets a template leave it unset.
 */
namespace UniversalMigrator.Storage;

public class ExpenseActivityTemplatePacket : ActivityTemplatePacket, IKind<ExpenseActivityPacketKind?>
{
	public ExpenseActivityPacketKind? Kind { get; set; }
	public ContactPacketId VendorContact { get; set; } = new();
	public BillingUnit Unit { get; set; } = new();
}
