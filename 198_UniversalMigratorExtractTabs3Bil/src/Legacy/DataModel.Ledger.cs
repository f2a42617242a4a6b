using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Tabs3Billing.Legacy;

/// <summary>
/// Maps the ledger Kind column text onto LedgerKind values.
/// </summary>
static class LedgerKinds
{
	/// <summary>
	/// Null input, or any text not listed below, gives LedgerKind.Unknown, so Parse never throws on
	/// an unrecognised kind.
	/// </summary>
	public static LedgerKind Parse(String? Input)
	{
		// Matching is case-insensitive, because the input is upper-cased with the invariant
		// culture before the switch. For example, "invoice", "Invoice" and "INVOICE" all give
		// LedgerKind.Invoice.
		return Input?.ToUpperInvariant() switch
		{
			"INVOICE" => LedgerKind.Invoice,
			"W" => LedgerKind.W,
			"P" => LedgerKind.P,
			_ => LedgerKind.Unknown,
		};
	}
}

/// <summary>
/// Represents a row in the Tabs3Billing Ledger table.
/// </summary>
record Ledger : LegacyRecord<Int64>
{
	/// <summary>
	/// Gets the kind of ledger this instance represents
	/// </summary>
	public required LedgerKind Kind { get; init; }

	/// <summary>
	/// Gets the matter identifier to which this ledger is believed to belong.
	/// </summary>
	public required String Matter_Id { get; init; }

	/// <summary>
	/// Gets the ledger invoice identifier
	/// </summary>
	public required Int64 Display_Number { get; init; }

	/// <summary>
	/// Gets the firm-specific identifier for the ledger
	/// </summary>
	public required Int64 Reference_Number { get; init; }

	/// <summary>
	/// Gets the date on which the ledger was entered by the
	/// local server.
	/// </summary>
	public required DateTime Date_Local { get; init; }

	/// <summary>
	/// Gets the value of fees in this instance
	/// </summary>
	public required Decimal Total_Fee { get; init; }

	/// <summary>
	/// Gets the amount of tax on the fees in this instance
	/// </summary>
	public required Decimal Total_Fee_Tax { get; init; }

	/// <summary>
	/// Gets the value of expenses in this instance
	/// </summary>
	public required Decimal Total_Exp { get; init; }

	/// <summary>
	/// Gets the amount of tax on the expenses in this instance
	/// </summary>
	public required Decimal Total_Exp_Tax { get; init; }

	/// <summary>
	/// Gets the value of finance charges in this instance
	/// </summary>
	public required Decimal Total_Fin { get; init; }

	/// <summary>
	/// Gets the amount of tax on the finance charges in this instance
	/// </summary>
	public required Decimal Total_Adv_Tax { get; init; }

	/// <summary>
	/// Gets the outstanding value of fees in this instance
	/// </summary>
	public required Decimal Outstanding_Fee { get; init; }

	/// <summary>
	/// Gets the amount of outstanding tax on the fees in this instance
	/// </summary>
	public required Decimal Outstanding_Fee_Tax { get; init; }

	/// <summary>
	/// Gets the outstanding value of expenses in this instance
	/// </summary>
	public required Decimal Outstanding_Exp { get; init; }

	/// <summary>
	/// Gets the amount of outstanding tax on the expenses in this instance
	/// </summary>
	public required Decimal Outstanding_Exp_Tax { get; init; }

	/// <summary>
	/// Gets the outstanding value of finance charges in this instance
	/// </summary>
	public required Decimal Outstanding_Fin { get; init; }

	/// <summary>
	/// Gets the amount of outstanding tax on the finance charges in this instance
	/// </summary>
	public required Decimal Outstanding_Adv_Tax { get; init; }

	/// <summary>
	/// Gets the calculated total of this instance, assuming none of the values might
	/// be <c>null</c>.
	/// </summary>
	public Decimal Total
	{
		// Adds the six billed parts: fees, expenses and finance charges, each with its tax.
		// Decimal arithmetic keeps cents exact. For example, fee 100.00, fee tax 13.00 and expense
		// 20.00, with the rest zero, give 133.00.
		get
		{
			// The 0.0M start keeps the sum typed as decimal, and the adds run in the listed order.
			return 0.0M
				+ this.Total_Fee
				+ this.Total_Fee_Tax
				+ this.Total_Exp
				+ this.Total_Exp_Tax
				+ this.Total_Fin
				+ this.Total_Adv_Tax
				;
		}
	}

	/// <summary>
	/// Gets the calculated total outstanding of this instance, assuming none of the values
	/// might be <c>null</c>.
	/// </summary>
	public Decimal Outstanding
	{
		// Same sum as Total, but over the amounts still owed. For example, outstanding fee 40.00
		// and fee tax 5.20, with the rest zero, give 45.20. A fully paid ledger gives zero.
		get
		{
			return 0.0M
				+ this.Outstanding_Fee
				+ this.Outstanding_Fee_Tax
				+ this.Outstanding_Exp
				+ this.Outstanding_Exp_Tax
				+ this.Outstanding_Fin
				+ this.Outstanding_Adv_Tax
				;
		}
	}

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The debugger postfix shows the amount outstanding before the total, separated by '/', so
		// a partly paid ledger reads as the smaller amount first.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Display_Number)
			.Postfix.Add($"{this.Outstanding}/{this.Total}")
			;
	}

	/// <summary>
	/// Maps one vwLedger row to a Ledger. Kind and Matter_ID are read with RequiredValue set. Kind
	/// is passed through LedgerKinds.Parse, so unknown text becomes LedgerKind.Unknown instead of
	/// failing the row.
	/// </summary>
	private static Ledger Parser(DataReaderParserContext Context)
	{
		// Id comes from the Bill column, while Display_Number and Reference_Number come from
		// Bill_Num and N_Bill. Each is kept apart because the columns hold separate values.
		return new()
		{
			Id = Context.TryParseLong("Bill"),
			Kind = LedgerKinds.Parse(Context.TryParseString("Kind", RequiredValue: true)),
			Matter_Id = Context.TryParseString("Matter_ID", RequiredValue: true),
			Display_Number = Context.TryParseLong("Bill_Num"),
			Reference_Number = Context.TryParseLong("N_Bill"),
			Date_Local = Context.TryParseDateTime("Bill_Date"),

			Total_Fee = Context.TryParseDecimal("Total_Fee"),
			Total_Fee_Tax = Context.TryParseDecimal("Total_Fee_Adv_Tax"),
			Total_Exp = Context.TryParseDecimal("Total_Exp"),
			Total_Exp_Tax = Context.TryParseDecimal("Total_Exp_Tax"),
			Total_Fin = Context.TryParseDecimal("Total_Fin"),
			Total_Adv_Tax = Context.TryParseDecimal("Total_Adv_Tax"),

			Outstanding_Fee = Context.TryParseDecimal("T_Outstanding_Fee"),
			Outstanding_Fee_Tax = Context.TryParseDecimal("T_Outstanding_Fee_Tax"),
			Outstanding_Exp = Context.TryParseDecimal("T_Outstanding_Exp"),
			Outstanding_Exp_Tax = Context.TryParseDecimal("T_Outstanding_Exp_Tax"),
			Outstanding_Fin = Context.TryParseDecimal("T_Outstanding_Fin"),
			Outstanding_Adv_Tax = Context.TryParseDecimal("T_Outstanding_Adv_Tax"),
		};
	}

	/// <summary>
	/// Returns an asynchronous sequence of ledgers
	/// </summary>
	/// <param name="ConnectionString">
	/// Gets the database-specific expression to use to log into
	/// the database.
	/// </param>
	/// <param name="ConnectionType">
	/// Gets the dialect of database used.
	/// </param>
	/// <param name="Token">
	/// Gets a value through which to abort the method.
	/// </param>
	/// <returns>
	/// An instance of <see cref="IAsyncEnumerable{Ledger}"/>
	/// describing the ledgers; otherwise <c>null</c> to
	/// abort the method.
	/// </returns>
	public static IAsyncEnumerable<Ledger> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The query reads the vwLedger view rather than a base table, and returns every row with
		// no filter.
		String SQL = $"SELECT * FROM vwLedger WITH (NOLOCK);";
		return LegacyParser.ListAsync<Ledger>(
			ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}
