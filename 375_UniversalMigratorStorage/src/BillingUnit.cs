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

	/// <summary>
	/// The kinds of unit that a count of a detail line is taken in.
	/// </summary>
	public static class DetailType
	{
		public static string Hour { get; } = nameof(Hour);
	}
}

/// <summary>
/// The kinds of unit that a billed amount is taken in.
/// </summary>
public static class BillingUnitKind
{
	/// <summary>
	/// One fixed amount, whatever the time spent.
	/// </summary>
	public static string FlatRate { get; } = nameof(FlatRate);

	/// <summary>
	/// A count of units given with the entry, each at the unit rate.
	/// </summary>
	public static string GivenUnitCount { get; } = nameof(GivenUnitCount);

	/// <summary>
	/// A count of items, each at the unit rate.
	/// </summary>
	public static string Item { get; } = nameof(Item);
}
