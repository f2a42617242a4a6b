/*
 * Holds a damage record: its kind, date range, billing total and parent entity. The debugger
 * display appends the kind to the base type.
 */
namespace UniversalMigrator.Storage;

public class DamagePacket
	: CategoryPacket
	, IKind<string>
	, IDateRange
{
	public string Kind { get; set; } = string.Empty;
	public DateRangeMember Date { get; set; } = new();
	public BillingOverride Total { get; set; } = new();
	public PolymorphicId Parent { get; set; } = new();

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Type.Add(Kind);
}
