namespace UniversalMigrator.Connectivity.TimeSolv;

/// <summary>
/// A JSON record type containing the details for a <see cref="ExpenseActivityJson">expense activity</see> object.
/// </summary>
public record ExpenseActivityJson : ActivityJson
{
	/// <summary>
	/// Gets the expense-card-status for the expense activity.
	/// </summary>
	public string ExpenseCardStatus { get; init; } = null!;
	/// <summary>
	/// Gets the identifier for the expense-code linked to the expense activity.
	/// </summary>
	public long? ExpenseCodeId { get; init; }
	/// <summary>
	/// Gets the fixed (i.e. one-time) amount for the expense activity.
	/// </summary>
	public decimal FixedAmount { get; init; }
	/// <summary>
	/// Gets a value indicating whether a receipt was provided for the expense activity.
	/// </summary>
	public bool HasReceipt { get; init; }
	/// <summary>
	/// Gets the mark-up percentage - if any - applied to the expense activity.
	/// </summary>
	public double MarkupPercent { get; init; }
	/// <summary>
	/// Gets the price-per-unit for the expense activity.
	/// </summary>
	public decimal PricePerUnit { get; init; }
	/// <summary>
	/// Gets the quantitiy for the expense activity.
	/// </summary>
	public decimal Quantity { get; init; }
	/// <summary>
	/// Gets the identifier for the task to which the expense activity was linked.
	/// </summary>
	public long? PlanTaskId { get; init; }

	// ├───────────────────┤ Supporting Members ├────────────────────┤ \\

	/// <inheritdoc/>
	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder);
}
