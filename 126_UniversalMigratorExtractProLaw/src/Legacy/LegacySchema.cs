/*
 * Reads legacy practice-management tables into typed records: account ledgers from ptkSL, billing
 * ledger rows from ptkLedger and invoice files from ptkInvoice. Each record type keeps a private
 * Parser that maps one data-reader row to an instance by column name, and a ListAsync that passes
 * its SQL and that Parser to LegacyParser.ListAsync. The static Parse helpers turn single-letter
 * type codes into enum values while a row is parsed, so any code they don't list becomes Unknown
 * instead of failing the row.
 */
using System.Collections.Generic;
using UniversalMigrator.Data.Tables;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Extract.ProLaw.Legacy;
using System;
using System.Threading;
using UniversalMigrator.Common.Helpers;

namespace UniversalMigrator.Extract.ProLaw.Legacy
{
	public static class DocketTypes
	{
		/// <summary>
		/// Matching ignores case, so "a&amp;p" also gives Docket. A null input skips
		/// ToUpperInvariant through ?., and the switch then sends null to the discard arm, which
		/// returns Unknown.
		/// </summary>
		public static DocketType Parse(string Input)
		{
			var Output = Input?.ToUpperInvariant() switch
			{
				"N" => DocketType.Document,
				"D" => DocketType.Note,
				"A&P" => DocketType.Docket,
				_ => DocketType.Unknown
			};

			return Output;
		}
	}

	internal static class FinancialAccountTypes
	{
		/// <summary>
		/// Maps the account-type letters A, E, I, L and X one-to-one onto the matching enum values,
		/// ignoring case; null, empty or any other code falls through to Unknown.
		/// </summary>
		public static FinancialAccountType Parse(string Input)
		{
			var Output = Input?.ToUpperInvariant() switch
			{
				"A" => FinancialAccountType.Unknown_A,
				"E" => FinancialAccountType.Unknown_E,
				"I" => FinancialAccountType.Unknown_I,
				"L" => FinancialAccountType.Unknown_L,
				"X" => FinancialAccountType.Unknown_X,
				_ => FinancialAccountType.Unknown,
			};

			return Output;
		}
	}

	internal record class FinancialAccount : LegacyRecord<string>
	{
		public required string AccountNumber { get; init; }
		public required string Subject { get; init; }
		public required FinancialAccountType Type { get; init; }
		public required bool IsTrust { get; init; }

		/// <summary>
		/// Adds the account type and subject to whatever the base record already writes to the
		/// debugger display.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Type.Add(Type)
				.Data.Add(Subject);
		}

		/// <summary>
		/// The record Id comes from the slRcd column, not from the account number. IsTrust is read
		/// as a Y/N flag, and the type letter goes through FinancialAccountTypes.Parse.
		/// </summary>
		private static FinancialAccount Parser(System.Data.DataReaderParserContext Context)
		{
			var Output = new FinancialAccount
			{
				Id = Context.TryParseString("slRcd"),
				AccountNumber = Context.TryParseString("acctNum"),
				Subject = Context.TryParseString("subject"),
				Type = Extract.ProLaw.Legacy.FinancialAccountTypes.Parse(Context.TryParseString("type")),
				IsTrust = Context.TryParseBoolYN("isTrust"),
			};

			return Output;
		}

		public static System.Collections.Generic.IAsyncEnumerable<FinancialAccount> ListAsync(string ConnectionString, UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
		{
			// ORDER BY 1 sorts by the first column of ptkSL, so records come back in a repeatable
			// order whatever that column is.
			var Query = @"
SELECT  *
FROM    ptkSL
ORDER BY 1
";

			return LegacyParser.ListAsync<FinancialAccount>(ConnectionString, ConnectionType, Parser, Query, Token);
		}
	}

	internal static class LedgerTypes
	{
		/// <summary>
		/// Like the other code parsers, it ignores case and returns Unknown for null or unlisted
		/// letters, so an unexpected ledger code never raises an error.
		/// </summary>
		public static LedgerType Parse(string Input)
		{
			var Output = Input?.ToUpperInvariant() switch
			{
				"B" => LedgerType.Statement,
				"P" => LedgerType.Payment,
				"U" => LedgerType.UnappliedCash,
				"W" => LedgerType.WriteOff,
				_ => LedgerType.Unknown,
			};

			return Output;
		}
	}

	internal record class Invoice : LegacyRecord<string>
	{
		public required LedgerType Type { get; init; }
		public required long ReferenceCode { get; init; }
		public required string MatterId { get; init; }
		public required DateTimeOffset Date { get; init; }
		public required decimal Fees { get; init; }
		public required decimal HardCosts { get; init; }
		public required decimal SoftCosts { get; init; }
		public required decimal IntTax { get; init; }
		public required decimal Total { get; init; }
		public required decimal FeesPaid { get; init; }
		public required decimal HardCostsPaid { get; init; }
		public required decimal SoftCostsPaid { get; init; }
		public required decimal IntTaxPaid { get; init; }
		public required decimal TotalPaid { get; init; }

		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Type.Add(Type)
				.Data.Add(ReferenceCode);
		}

		/// <summary>
		/// Each amount column has a paid counterpart with a trailing P, for example fees and feesP.
		/// This is how the pairs map: cost becomes HardCosts, cost2 becomes SoftCosts and cost3
		/// becomes IntTax.
		/// </summary>
		private static Invoice Parser(System.Data.DataReaderParserContext Context)
		{
			var Type = LedgerTypes.Parse(Context.TryParseString("Type"));
			var Output = new Invoice
			{
				Id = Context.TryParseString("id"),
				ReferenceCode = Context.TryParseLong("referenceCode"),
				Type = Type,
				MatterId = Context.TryParseString("matID"),
				Date = Context.TryParseDateTimeOffset("billingDate"),
				Fees = Context.TryParseDecimal("fees"),
				HardCosts = Context.TryParseDecimal("cost"),
				SoftCosts = Context.TryParseDecimal("cost2"),
				IntTax = Context.TryParseDecimal("cost3"),
				Total = Context.TryParseDecimal("total"),
				FeesPaid = Context.TryParseDecimal("feesP"),
				HardCostsPaid = Context.TryParseDecimal("costP"),
				SoftCostsPaid = Context.TryParseDecimal("cost2P"),
				IntTaxPaid = Context.TryParseDecimal("cost3P"),
				TotalPaid = Context.TryParseDecimal("totalP"),
			};

			return Output;
		}

		public static System.Collections.Generic.IAsyncEnumerable<Invoice> ListAsync(string ConnectionString, UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
		{
			// Only ledger rows of type B are read. Through LedgerTypes.Parse, B maps to Statement,
			// so payments, unapplied cash and write-offs in the same table are left out.
			var Query = @"
SELECT  ptkLedger.*
FROM    ptkLedger
WHERE   ptkLedger.Type = 'B'
ORDER BY 1
";

			return LegacyParser.ListAsync<Invoice>(ConnectionString, ConnectionType, Parser, Query, Token);
		}
	}

	internal record class InvoiceDocument : LegacyRecord<string>
	{
		public required long IdNumeric { get; init; }
		public required string MatterId { get; init; }
		public required DateTimeOffset Date { get; init; }
		public required string FileName { get; init; }

		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Id.Add(IdNumeric)
				.Data.Add(FileName);
		}

		/// <summary>
		/// Reads the same id, referenceCode, matID and billingDate column names that Invoice reads,
		/// but from ptkInvoice. Here referenceCode fills IdNumeric, which the debugger display
		/// shows instead of the string Id.
		/// </summary>
		private static InvoiceDocument Parser(System.Data.DataReaderParserContext Context)
		{
			var Output = new InvoiceDocument
			{
				Id = Context.TryParseString("id"),
				IdNumeric = Context.TryParseLong("referenceCode"),
				MatterId = Context.TryParseString("matID"),
				Date = Context.TryParseDateTimeOffset("billingDate"),
				FileName = Context.TryParseString("filename"),
			};

			return Output;
		}

		public static System.Collections.Generic.IAsyncEnumerable<InvoiceDocument> ListAsync(string ConnectionString, UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
		{
			// All ptkInvoice rows are read with no filter, ordered by the table's first column.
			var Query = @"
SELECT  ptkInvoice.*
FROM    ptkInvoice
ORDER BY 1
";

			return LegacyParser.ListAsync<InvoiceDocument>(ConnectionString, ConnectionType, Parser, Query, Token);
		}
	}
}
