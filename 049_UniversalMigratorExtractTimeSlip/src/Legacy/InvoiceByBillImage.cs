/*
 * Loads legacy invoice rows through a SQL command and a row parser, then keeps one record per
 * invoice. ListAsync reads every row from ListInternal into memory, groups rows by the id that
 * InvoiceExtractor.InvoiceId builds from matter id and raw invoice number, and yields the row with
 * the latest Date in each group. GetDebuggerDisplayBuilder, ToString and PrintMembers only format
 * a record for display.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeSlips.Legacy
{
	internal record InvoiceByBillImage : LegacyRecord<long>
	{
		public required   long MatterId { get; init; }
		public required   long RawInvoiceNumber { get; init; }
		public required   DateTime Date { get; init; }
		public required   InvoiceStatus Status { get; init; }
		public required   decimal Total { get; init; }
		public required   decimal Outstanding { get; init; }

		/// <summary>
		/// The "less …b" postfix is added only when Outstanding is above zero, so a zero or
		/// negative balance shows just status and total.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base
										.GetDebuggerDisplayBuilder(Builder)
										.Status.Add(Status)
										.Data.Add(Total)
										.If(Outstanding > 0m, Then => Then.Postfix.Add($"less {Outstanding}b"));

		/// <summary>
		/// Builds one record from the current reader row, reading each property from its named
		/// column with the matching TryParse helper.
		/// </summary>
		private static InvoiceByBillImage Parser(DataReaderParserContext Context) => new()
		{
			Id                     = TSConvert.TryParseRecordId(Context, "InvoiceId"),
			MatterId               = Context.TryParseLong("Matter Id"),
			RawInvoiceNumber       = Context.TryParseLong("Raw Invoice Number"),
			Date                   = TSConvert.TryParseDate(Context, "Created"),
			Status                 = InvoiceStatuses.TryParseInvoiceStatus(Context, "Status"),
			Total                  = Context.TryParseDecimal("Total"),
			Outstanding            = Context.TryParseDecimal("Outstanding")
		};

		[SuppressMessage("Usage", "VSTHRD200:Use \"Async\" suffix for async methods", Justification = "<Pending>")]
		public static async IAsyncEnumerable<InvoiceByBillImage> ListAsync
		(
			string			  ConnectionString,
			DatabaseConnectionType	  ConnectionType,
			CancellationToken	  Token = default
		)
		{
			var List = ListInternal(ConnectionString, ConnectionType, Token);

			// The full result set is awaited before grouping, so nothing is yielded until the last
			// row is read. For example, two rows with matter 5 and raw number 12 collapse to the
			// later-dated one. On equal dates the ordering is stable, so the row read first wins.
			var Groups = (await List.ToListAsync(Token).DefaultAwait())
					.Select(x => new {x, IID = InvoiceExtractor.InvoiceId(x.MatterId, x.RawInvoiceNumber)})
					.GroupBy(v => v.IID, v => v.x)
					.Select(G => new {G, Values = G.OrderByDescending(y => y.Date).ToLinkedList()})
					.Select(v => new {v, Value = v.Values.First() })
					.Select(v => v.Value);
			// Materialising the groups first means the grouping query runs once, before the first
			// yield.
			foreach (var Record in Groups.ToList())
				yield return Record;
		}

		private static IAsyncEnumerable<InvoiceByBillImage> ListInternal
		(
			string			  ConnectionString,
			DatabaseConnectionType	  ConnectionType,
			CancellationToken	  Token = default
		)
		{
			var SqlCommandText = METADATA.SqlCommandText;
			var Result = LegacyParser.ListAsync<InvoiceByBillImage>(ConnectionString, ConnectionType, Parser, SqlCommandText, Token);
			return Result;
		}

		public override string ToString()
		{
			var Result = new StringBuilder();
			Result.Append(nameof(InvoiceByBillImage));
			Result.Append(" { ");
			if (PrintMembers(Result))
				Result.Append(' ');
			Result.Append('}');

			return Result.ToString();
		}

		/// <summary>
		/// The base members come first, and the ", " separator is added only when the base wrote
		/// something. Returning true makes ToString put a space before the closing brace.
		/// </summary>
		protected override bool PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder))
				builder.Append(", ");

			builder.Append(nameof(MatterId));
			builder.Append(" = ");
			builder.Append(MatterId.ToString());

			builder.Append(", ");
			builder.Append(nameof(RawInvoiceNumber));
			builder.Append(" = ");
			builder.Append(RawInvoiceNumber.ToString());

			builder.Append(", ");
			builder.Append(nameof(Date));
			builder.Append(" = ");
			builder.Append(Date.ToString());

			builder.Append(", ");
			builder.Append(nameof(Status));
			builder.Append(" = ");
			builder.Append(Status.ToString());

			builder.Append(", ");
			builder.Append(nameof(Total));
			builder.Append(" = ");
			builder.Append(Total.ToString());

			builder.Append(", ");
			builder.Append(nameof(Outstanding));
			builder.Append(" = ");
			builder.Append(Outstanding.ToString());

			return true;
		}
	}
}
