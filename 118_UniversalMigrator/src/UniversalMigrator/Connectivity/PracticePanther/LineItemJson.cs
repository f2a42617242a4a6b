namespace UniversalMigrator.Connectivity.PracticePanther;

/// <summary>
/// Represents an Invoice Line Item record.
/// </summary>
public record LineItemJson: DisplayRecord
{
	/// <summary>
	/// Quantity.
	/// </summary>
	public decimal Quantity { get; init; }

	/// <summary>
	/// Rate.
	/// </summary>
	public decimal Rate { get; init; }

	/// <summary>
	/// Discount.
	/// </summary>
	public decimal Discount { get; init; }

	/// <summary>
	/// Subtotal.
	/// </summary>
	public decimal Subtotal { get; init; }

	/// <summary>
	/// Tax name 1.
	/// </summary>
	public string Tax1_Name { get; init; }

	/// <summary>
	/// Tax rate 1.
	/// </summary>
	public string Tax1_Rate { get; init; }

	/// <summary>
	/// Tax amount 1.
	/// </summary>
	public decimal Tax1_Amount { get; init; }

	/// <summary>
	/// Tax name 2.
	/// </summary>
	public string Tax2_Name { get; init; }

	/// <summary>
	/// Tax rate 2.
	/// </summary>
	public string Tax2_Rate { get; init; }

	/// <summary>
	/// Tax amount 2.
	/// </summary>
	public decimal Tax2_Amount { get; init; }

	/// <summary>
	/// Total.
	/// </summary>
	public decimal Total { get; init; }

	/// <summary>
	/// Date.
	/// </summary>
	public DateTimeOffset? Date { get; init; }

	/// <summary>
	/// Billed by.
	/// </summary>
	public string Billed_By { get; init; }

	/// <summary>
	/// Item name.
	/// </summary>
	public string Item_Name { get; init; }

	/// <summary>
	/// Item description.
	/// </summary>
	public string Item_Description { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Puts the item name in the data part and the total in the postfix. This record derives
		// from DisplayRecord rather than JsonBase, so the base part of the summary differs from
		// that of invoices and items. Quantity, rate, both taxes and the date are left out, so
		// lines with the same name and total show alike.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Item_Name).Postfix.AddExpression(Total, nameof(Total));
	}
}
