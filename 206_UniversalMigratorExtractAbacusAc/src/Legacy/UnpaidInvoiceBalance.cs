/*
 * Reads unpaid invoice balances from the ARBILL table and maps each row to a record with fee,
 * hard-cost, soft-cost and tax parts plus their total. ListAsync passes its query with Parser to
 * LegacyParser.ListAsync, which returns the records as an async stream.
 */
#nullable enable

using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AbacusAccounting.Legacy;

record UnpaidInvoiceBalance : LegacyRecord
{
	public required long Display_Number { get; init; }
	/// <summary>
	/// This total is summed in Parser and not read from a column. The source column named Unpaid
	/// feeds Unpaid_Fees.
	/// </summary>
	public required decimal Unpaid { get; init; }
	public required decimal Unpaid_Fees { get; init; }
	public required decimal Unpaid_HardCosts { get; init; }
	public required decimal Unpaid_SoftCosts { get; init; }
	public required decimal Unpaid_Taxes { get; init; }

	/// <summary>
	/// Shows the invoice number as data and the total unpaid amount as the postfix.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return
			base.GetDebuggerDisplayBuilder(Builder).Data
			.Add($"{nameof(Display_Number)}: {Display_Number}")
			.Postfix.Add(Unpaid);
	}

	static UnpaidInvoiceBalance Parser(DataReaderParserContext Context)
	{
		var Unpaid_Fees = Context.TryParseDecimal(nameof(UnpaidInvoiceBalance.Unpaid_Fees));
		var Unpaid_HardCosts = Context.TryParseDecimal(nameof(UnpaidInvoiceBalance.Unpaid_HardCosts));
		var Unpaid_SoftCosts = Context.TryParseDecimal(nameof(UnpaidInvoiceBalance.Unpaid_SoftCosts));
		var Unpaid_Taxes = Context.TryParseDecimal(nameof(UnpaidInvoiceBalance.Unpaid_Taxes));
		// Example: fees 100, hard costs 20, soft costs 5 and taxes 8.25 give an Unpaid total of
		// 133.25.
		var Unpaid = Unpaid_Fees + Unpaid_HardCosts + Unpaid_SoftCosts + Unpaid_Taxes;
		return new UnpaidInvoiceBalance
		{
			Display_Number = Context.TryParseLong(nameof(Display_Number)),
			Unpaid_Fees = Unpaid_Fees,
			Unpaid_HardCosts = Unpaid_HardCosts,
			Unpaid_SoftCosts = Unpaid_SoftCosts,
			Unpaid_Taxes = Unpaid_Taxes,
			Unpaid = Unpaid,
		};
	}

	public static IAsyncEnumerable<UnpaidInvoiceBalance> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Returns only rows whose Update Flag is 1 and that have at least one nonzero unpaid part,
		// highest invoice number first. TOP takes its row limit from the single positional
		// parameter, cast to integer.
		var Query =
			"""
   SELECT
    TOP (CAST(? AS INTEGER))
    [InvoiceNo] AS Display_Number
    ,[Unpaid] AS Unpaid_Fees
    ,[UnpaidHardCosts] AS Unpaid_HardCosts
    ,[UnpaidSoftCosts] AS Unpaid_SoftCosts
    ,[UnpaidTaxes] AS Unpaid_Taxes
   FROM ARBILL
   WHERE
    [Update Flag] = 1 and (Unpaid <> 0 OR UnpaidHardCosts <> 0 OR UnpaidSoftCosts <> 0 OR UnpaidTaxes <> 0)
  ORDER BY InvoiceNo DESC
""";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}

}
