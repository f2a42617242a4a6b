/*
 * Holds a fixed decimal amount as an owned member; the debugger display shows that amount.
 */
namespace UniversalMigrator.Storage;

public class BillingOverride : OwnedMember
{
	public decimal Override { get; set; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Override);
}
