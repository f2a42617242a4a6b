/*
 * Holds one invoice row from a CSV source: ids linking it to a client, project and activity, its
 * dates, labour, expense, tax and discount figures, and optional payment values. The debugger
 * display adds the invoice's own fields to the base display.
 */
using CsvHelper;
using System;

namespace UniversalMigrator.Extract.EBillity.Agents;

[CsvRecord()]
partial record InvoiceCsv : DisplayRecord
{
	public long Invoice_Id { get; init; }
	public long Client_Id { get; init; }
	public long Project_Id { get; init; }
	public long Activity_Id { get; init; }
	public DateTime InvoiceDate { get; init; }
	public DateTime InvoiceDueDate { get; init; }
	public string? InvoiceNo { get; init; }
	public string? InvoiceDescription { get; init; }
	public string? InvoiceType { get; init; }
	public decimal SplitPercentage { get; init; }
	public decimal InvoiceAmount { get; init; }
	public decimal LabourAmount { get; init; }
	public decimal LabourTax { get; init; }
	public decimal ExpenseAmount { get; init; }
	public decimal ExpenseTax { get; init; }
	public decimal DiscountPercentage { get; init; }
	public decimal DiscountValue { get; init; }
	public string? DiscountDescription { get; init; }
	public decimal DiscountAmount { get; init; }
	public decimal TotalInvoiceAmount { get; init; }
	/// <summary>
	/// Nullable, unlike the other amounts, so a blank payment or adjustment stays distinct from
	/// zero.
	/// </summary>
	public decimal? Paid { get; init; }
	public decimal? Adjustment { get; init; }
	public DateTime InsertedDate { get; init; }
	public DateTime UpdatedDate { get; init; }

	/// <summary>
	/// Takes the builder returned by the base record and adds the invoice id, the description and
	/// the total invoice amount.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Id.Add(Invoice_Id)
		.Data.Add(InvoiceDescription)
		.Postfix.Add(TotalInvoiceAmount);
}
