/*
 * Loads all rows of EVIDENCEWEB.INVOICE as Invoice records through the same
 * __CustomParser.ListAsync path as Firm. Unlike Firm's parser, this Parser does arithmetic. It
 * reads the five billed amount columns and sums them into Billed, then derives Outstanding from
 * that total, the adjustments and the payments instead of reading a stored balance.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Legacy;
#nullable enable

internal record Invoice: 
	LegacyRecord<Int64>,
	IEquatable<UniversalMigrator.Extract.Fentenia.Legacy.Invoice>
{
	public required Int64? ClientId { get; init; }
	public required Int64? MatterId { get; init; }
	public required string Display_Number { get; init; }
	public required string? Description { get; init; }
	public required Int64 Created_By { get; init; }
	public required Decimal Billed_Fee { get; init; }
	public required Decimal Billed_Expense { get; init; }
	public required Decimal Billed_Tax1 { get; init; }
	public required Decimal Billed_Tax2 { get; init; }
	public required Decimal Billed_Interest { get; init; }
	public required Decimal Billed { get; init; }
	public required Decimal Payments { get; init; }
	public required Decimal Adjustments { get; init; }
	public required Decimal Outstanding { get; init; }
	/// <summary>
	/// Read from invoice_date and kept as local time, unlike the two UTC timestamps below it.
	/// </summary>
	public required DateTime InvoiceDate_Local { get; init; }
	public required DateTime? Created_At_Utc { get; init; }
	public required DateTime? Updated_At_Utc { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return
			base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Display_Number);
	}
	private static UniversalMigrator.Extract.Fentenia.Legacy.Invoice Parser(DataReaderParserContext Context)
	{
		var AmountBilledFee = Context.TryParseDecimal("amount_billed_fee");
		var AmountBilledExpenses = Context.TryParseDecimal("amount_billed_expenses");
		var AmountBilledTax1 = Context.TryParseDecimal("amount_billed_tax1");
		var AmountBilledTax2 = Context.TryParseDecimal("amount_billed_tax2");
		var AmountBilledInterest = Context.TryParseDecimal("amount_billed_interest");
		// Billed is the sum of the five parts; for example, fee 100 + expenses 20 + tax1 13 + tax2
		// 0 + interest 0 gives 133.
		var AmountBilled = Decimal.Zero + AmountBilledFee + AmountBilledExpenses + AmountBilledTax1 + AmountBilledTax2 + AmountBilledInterest;
		var Adjustments = Context.TryParseDecimal("outstanding_adjustments");
		var Payments = Context.TryParseDecimal("payments");
		// Adjustments are added and payments are subtracted, so only a negative adjustment lowers
		// the balance; for example, 133 + (-10) - 50 gives 73.
		var Outstanding = AmountBilled + Adjustments - Payments;
		return new() {
			Id = Context.Id(),
			ClientId = Context.TryParseLong("ClientId").ZeroIsNull(),
			MatterId = Context.FileId().ZeroIsNull(),
			Created_By = Context.TryParseLong("created_by"),
			Billed_Fee = AmountBilledFee,
			Billed_Expense = AmountBilledExpenses,
			Billed_Tax1 = AmountBilledTax1,
			Billed_Tax2 = AmountBilledTax2,
			Billed_Interest = AmountBilledInterest,
			Billed = AmountBilled,
			InvoiceDate_Local = Context.TryParseDateTime("invoice_date"),
			Adjustments = Adjustments,
			Payments = Payments,
			Outstanding = Outstanding,
			Display_Number = Context.TryParseString("invoice_number")!,
			Description = Context.TryParseString("invoice_description"),
			Created_At_Utc = Context.Created_At_Utc(),
			Updated_At_Utc = Context.Updated_At_Utc()
		};
	}
	public static IAsyncEnumerable<UniversalMigrator.Extract.Fentenia.Legacy.Invoice> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		const string SQL = """
SELECT *
FROM "EVIDENCEWEB"."INVOICE"
""";
		return __CustomParser.ListAsync<UniversalMigrator.Extract.Fentenia.Legacy.Invoice>(
			ConnectionString,
			ConnectionType,
			Parser,
			SQL,
			Token);
	}
}
