/*
 * Expense activity that also links an ApInvoice, a template and a vendor contact, and prices
 * itself through a BillingUnit.
 */
namespace UniversalMigrator.Storage;

public class ExpenseActivityPacket : ActivityPacket, IKind<ExpenseActivityPacketKind>
{
	public ExpenseActivityPacketKind Kind { get; set; }
	/// <summary>
	/// The display appends the count and unit kind, then the rate and a slash, for example "2Item -
	/// 15/".
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Kind).Postfix.Add($"{Unit.Count}{Unit.Kind} - {Unit.Rate}/");
	public ApInvoicePacketId ApInvoice { get; set; } = new();
	public ExpenseActivityTemplatePacketId ExpenseActivityTemplate { get; set; } = new();
	public ContactPacketId VendorContact { get; set; } = new();
	public BillingUnit Unit { get; set; } = new();
}
