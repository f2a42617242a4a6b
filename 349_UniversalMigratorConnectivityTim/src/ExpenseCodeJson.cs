namespace UniversalMigrator.Connectivity.TimeSolv;

/// <summary>
/// A JSON record type containing the details for a <see cref="ExpenseCodeJson">expense-code</see> object.
/// </summary>
public record ExpenseCodeJson : JsonBase<long>
{
	/// <summary>
	/// Gets the code value for the expense-code.
	/// </summary>
	public string Code { get; init; } = null!;
	/// <summary>
	/// Gets the description value for the expense-code.
	/// </summary>
	public string Description { get; init; } = null!;
	/// <summary>
	/// Gets the narrative value for the expense-code.
	/// </summary>
	public string Narrative { get; init; } = null!;
	/// <summary>
	/// Gets the default price-per-unit value for the expense-code.
	/// </summary>
	public decimal DefaultPricePerUnit { get; init; }
	/// <summary>
	/// Gets the default quantity value for the expense-code.
	/// </summary>
	public decimal DefaultQuantity { get; init; }
	/// <summary>
	/// Gets the mark-up percentage - if any - for the expense-code.
	/// </summary>
	public double MarkupPercent { get; init; }
	/// <summary>
	/// Gets a value indicating whether the narrative should be summarized on a time/expense entry.
	/// </summary>
	public bool IsSummarized { get; init; }
	/// <summary>
	/// Gets a value indicating whether the amount should be taxed on a time/expense entry.
	/// </summary>
	public bool IsTaxable { get; init; }
	/// <summary>
	/// Gets a value indicating whether the expense-entry is for a one-time (i.e. fixed) amount.
	/// </summary>
	public bool IsHardCost { get; init; }
	/// <summary>
	/// Gets a value indicating whether the expense-code is still being used.
	/// </summary>
	public bool IsActive { get; init; }
	/// <summary>
	/// Gets the "Uniform Task-Based Management System" code for the expense.
	/// </summary>
	public string UtbmsCode { get; init; } = null!;

	// ├───────────────────┤ Supporting Members ├────────────────────┤ \\

	/// <inheritdoc/>
	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
				.Id.Add(Code)
				.Data.Add(Description)
				.Status.IsEnabled(IsActive);
}
