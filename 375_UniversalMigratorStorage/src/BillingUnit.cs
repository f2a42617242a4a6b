namespace UniversalMigrator.Storage;

/// <summary>
/// Owned value holding a count of units, the rate per unit and the unit kind.
/// </summary>
public class BillingUnit : OwnedMember
{
	public decimal Rate { get; set; }
	public decimal Count { get; set; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Kind).Data.Add(Rate).Data.Add(Count);
	public string Kind { get; set; } = EntityExtensions.Null;
}
