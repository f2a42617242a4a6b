/*
 * Abstract base for billable activity records: each links a polymorphic parent, a user and an
 * ArInvoice id, and keeps its amount as a BillingOverride. Its debugger display shows the
 * description, then that override amount.
 */
namespace UniversalMigrator.Storage;

public abstract class ActivityPacket : Packet, ISubject, IDescription, IDate
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description).Postfix.Add(Total.Override);
	public PolymorphicId Parent { get; set; } = new();
	public UserPacketId User { get; set; } = new();
	public ArInvoicePacketId ArInvoice { get; set; } = new();
	public string Subject { get; set; } = EntityExtensions.Null;
	public string Description { get; set; } = EntityExtensions.Null;
	public bool IsBillable { get; set; } = true;
	public BillingOverride Total { get; set; } = new();
	public DateTimeOffset? Date { get; set; }
}
