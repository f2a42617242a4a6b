using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using UniversalMigrator.Extract.PcLaw2021.Resources;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PcLaw2021.Legacy
{
	/// <summary>
	/// The Matter Trust table provides the overall summary of a Matter's Trust ledger balances.
	/// There is a Matter Trust Ledger record for each matter that has or has had a Trust
	/// balance, even it the current balance is zero. Matter Trust is related to the matter
	/// table by Matter Number.
	/// </summary>
	[DebuggerDisplay($"{{{nameof(GetDebuggerDisplay)}(),nq}}")]
	internal record MatterTrustBalance : LegacyRecord
	{
		/// <summary>
		/// The matter identifier
		/// </summary>
		public required long MatterId { get; init; }
		
		/// <summary>
		/// The first account in table with balance.
		/// </summary>
		public required decimal Account1 { get; init; }
		
		/// <summary>
		/// The second account in table with balance.
		/// </summary>
		public required decimal Account2 { get; init; }
		
		/// <summary>
		/// The third account in table with balance.
		/// </summary>
		public required decimal Account3 { get; init; }
		
		/// <summary>
		/// The fourth account in table with balance.
		/// </summary>
		public required decimal Account4 { get; init; }
		
		/// <summary>
		/// The fifth account in table with balance.
		/// </summary>
		public required decimal Account5 { get; init; }
		
		/// <summary>
		/// The sixth account in table with balance.
		/// </summary>
		public required decimal Account6 { get; init; }
		
		/// <summary>
		/// The seventh account in table with balance.
		/// </summary>
		public required decimal Account7 { get; init; }
		
		/// <summary>
		/// The eighth account in table with balance.
		/// </summary>
		public required decimal Account8 { get; init; }
		
		/// <summary>
		/// The ninth account in table with balance.
		/// </summary>
		public required decimal Account9 { get; init; }
		
		/// <summary>
		/// The tenth account in table with balance.
		/// </summary>
		public required decimal Account10 { get; init; }
		
		/// <summary>
		/// the total of the accounts
		/// </summary>
		public decimal Total => decimal.Zero + Account1 + Account2 + Account3 + Account4
			+ Account5 + Account6 + Account7 + Account8 + Account9 +Account10;

		/// <inheritdoc />
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder).Id.Add(MatterId).Data.Add(Total);

		/* ========================================================
		 * SQL-related
		 */
		
		/// <summary>A static <see cref="DataReaderParserFactory{TOut,TContext}"/> used to convert SQL records into .NET records, asynchronously</summary>
		/// <param name="Context">The <see cref="DataReaderParserContext"/> that provides information from the SQL database</param>
		/// <returns >An initialized <see cref="MatterTrustBalance"/></returns>
		private static MatterTrustBalance Parser(DataReaderParserContext Context) =>
			new MatterTrustBalance
			{
				MatterId = Context.TryParseLong(PcLawField<Matter>.MatterId),
				Account1 = Context.TryParseDecimal(PcLawField<MatterTrustBalance>.Account1),
				Account2 = Context.TryParseDecimal(PcLawField<MatterTrustBalance>.Account2),
				Account3 = Context.TryParseDecimal(PcLawField<MatterTrustBalance>.Account3),
				Account4 = Context.TryParseDecimal(PcLawField<MatterTrustBalance>.Account4),
				Account5 = Context.TryParseDecimal(PcLawField<MatterTrustBalance>.Account5),
				Account6 = Context.TryParseDecimal(PcLawField<MatterTrustBalance>.Account6),
				Account7 = Context.TryParseDecimal(PcLawField<MatterTrustBalance>.Account7),
				Account8 = Context.TryParseDecimal(PcLawField<MatterTrustBalance>.Account8),
				Account9 = Context.TryParseDecimal(PcLawField<MatterTrustBalance>.Account9),
				Account10 = Context.TryParseDecimal(PcLawField<MatterTrustBalance>.Account10),
			};

		/// <summary>
		/// Asynchronously list the matter trust balances in SQL and convert them to
		/// legacy records
		/// </summary>
		/// <param name="ConnectionString">The connection string to use for the database</param>
		/// <param name="ConnectionType">The type of connection string to interpret it as</param>
		/// <param name="Token">The optional cancellation token to use in order to cancel this operation early</param>
		/// <returns>An asynchronous <see cref="IAsyncEnumerable{TItem}"/> of <see cref="MatterTrustBalance"/> objects</returns>
		public static IAsyncEnumerable<MatterTrustBalance> ListAsync(
			String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// The filter keeps a row when any one of the ten account columns holds a value, so a
			// matter whose accounts are all zero is still listed, and only rows with every account
			// null are dropped. Because NOT binds tighter than OR, each test stands alone and no
			// brackets are needed. The matter number is read through the Matter table's column,
			// which is the same value the join matches on, and the parser reads that same field
			// name.
			var sql = $@"
				SELECT {PcLawField<MatterTrustBalance>.Account1},
					{PcLawField<MatterTrustBalance>.Account2},
					{PcLawField<MatterTrustBalance>.Account3},
					{PcLawField<MatterTrustBalance>.Account4},
					{PcLawField<MatterTrustBalance>.Account5},
					{PcLawField<MatterTrustBalance>.Account6},
					{PcLawField<MatterTrustBalance>.Account7},
					{PcLawField<MatterTrustBalance>.Account8},
					{PcLawField<MatterTrustBalance>.Account9},
					{PcLawField<MatterTrustBalance>.Account10},
					{PcLawField<Matter>.MatterId}
				FROM {PcLawTable.Matter}
				INNER JOIN {PcLawTable.MatterTrustLedger} ON {PcLawField<Matter>.MatterId} = {PcLawField<MatterTrustBalance>.MatterId}
				WHERE NOT {PcLawField<MatterTrustBalance>.Account1} IS NULL
					OR NOT {PcLawField<MatterTrustBalance>.Account2} IS NULL
					OR NOT {PcLawField<MatterTrustBalance>.Account3} IS NULL
					OR NOT {PcLawField<MatterTrustBalance>.Account4} IS NULL
					OR NOT {PcLawField<MatterTrustBalance>.Account5} IS NULL
					OR NOT {PcLawField<MatterTrustBalance>.Account6} IS NULL
					OR NOT {PcLawField<MatterTrustBalance>.Account7} IS NULL
					OR NOT {PcLawField<MatterTrustBalance>.Account8} IS NULL
					OR NOT {PcLawField<MatterTrustBalance>.Account9} IS NULL
					OR NOT {PcLawField<MatterTrustBalance>.Account10} IS NULL;";

			// Rows come back as they are read and each passes through Parser, so the query's
			// column names must match the fields Parser asks for or that column cannot be read.
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
		}

		/// <inheritdoc />
		public override String ToString()
		{
			// This mirrors the compiler's record format, "MatterTrustBalance { ... }", with a
			// space before the closing brace only when members were printed.
			var builder = new StringBuilder();
			builder.Append("MatterTrustBalance {");
			if (PrintMembers(builder))
			{ builder.Append(' '); }
			builder.Append('}');
			return builder.ToString();
		}

		/// <inheritdoc />
		protected override Boolean PrintMembers(StringBuilder builder)
		{
			// The separator goes in only when the base record printed something, so the list never
			// starts with a stray comma.
			if (base.PrintMembers(builder))
			{ builder.Append(", "); }
			builder.Append(nameof(MatterId));
			builder.Append(" = ");
			builder.Append(MatterId.ToString());
			builder.Append(", ");
			builder.Append(nameof(Account1));
			builder.Append(" = ");
			builder.Append(Account1.ToString());
			builder.Append(", ");
			builder.Append(nameof(Account2));
			builder.Append(" = ");
			builder.Append(Account2.ToString());
			builder.Append(", ");
			builder.Append(nameof(Account3));
			builder.Append(" = ");
			builder.Append(Account3.ToString());
			builder.Append(", ");
			builder.Append(nameof(Account4));
			builder.Append(" = ");
			builder.Append(Account4.ToString());
			builder.Append(", ");
			builder.Append(nameof(Account5));
			builder.Append(" = ");
			builder.Append(Account5.ToString());
			builder.Append(", ");
			builder.Append(nameof(Account6));
			builder.Append(" = ");
			builder.Append(Account6.ToString());
			builder.Append(", ");
			builder.Append(nameof(Account7));
			builder.Append(" = ");
			builder.Append(Account7.ToString());
			builder.Append(", ");
			builder.Append(nameof(Account8));
			builder.Append(" = ");
			builder.Append(Account8.ToString());
			builder.Append(", ");
			builder.Append(nameof(Account9));
			builder.Append(" = ");
			builder.Append(Account9.ToString());
			builder.Append(", ");
			builder.Append(nameof(Account10));
			builder.Append(" = ");
			builder.Append(Account10.ToString());
			// Total is derived, not stored, and is printed after the ten accounts. For example,
			// accounts of 100.00 and 25.50 with the rest zero print Total = 125.50.
			builder.Append(", ");
			builder.Append(nameof(Total));
			builder.Append(" = ");
			builder.Append(Total.ToString());
			return true;
		}
	}
}
