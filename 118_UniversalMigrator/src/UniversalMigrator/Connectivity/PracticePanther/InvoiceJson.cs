using PracticePantherInvoiceType = UniversalMigrator.Connectivity.PracticePanther.InvoiceType;

namespace UniversalMigrator.Connectivity.PracticePanther;

/// <summary>
/// Represents an Invoice record.
/// </summary>
public record InvoiceJson: JsonBase
{
	/// <summary>
	/// Account reference.
	/// </summary>
	public AccountReferenceJson Account_Ref { get; init; }

	/// <summary>
	/// Matter reference.
	/// </summary>
	public MatterReferenceJson Matter_Ref { get; init; }

	/// <summary>
	/// Invoice issue date.
	/// </summary>
	public DateTimeOffset Issue_Date { get; init; }

	/// <summary>
	/// Invoice due date.
	/// </summary>
	public DateTimeOffset? Due_Date { get; init; }

	/// <summary>
	/// Time entries.
	/// </summary>
	public ImmutableArray<LineItemJson>? Items_Time_Entries { get; init; }

	/// <summary>
	/// Expenses.
	/// </summary>
	public ImmutableArray<LineItemJson>? Items_Expenses { get; init; }

	/// <summary>
	/// Flat fees.
	/// </summary>
	public ImmutableArray<LineItemJson>? Items_Flat_Fees { get; init; }

	/// <summary>
	/// Subtotal.
	/// </summary>
	public decimal Subtotal { get; init; }

	/// <summary>
	/// Tax.
	/// </summary>
	public decimal Tax { get; init; }

	/// <summary>
	/// Discount.
	/// </summary>
	public decimal Discount { get; init; }

	/// <summary>
	/// Total.
	/// </summary>
	public decimal Total { get; init; }

	/// <summary>
	/// Total paid.
	/// </summary>
	public decimal Total_Paid { get; init; }

	/// <summary>
	/// Total oustanding.
	/// </summary>
	public decimal Total_Outstanding { get; init; }

	/// <summary>
	/// Invoice type.
	/// </summary>
	public PracticePantherInvoiceType Invoice_Type { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Calls the base builder first so the shared summary comes before the invoice type, which
		// goes into the type part. Totals, dates and line items are left out, so two invoices of
		// the same type can show alike in the debugger. Whatever the base adds comes from
		// JsonBase, not from this record.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Invoice_Type);
	}
}
