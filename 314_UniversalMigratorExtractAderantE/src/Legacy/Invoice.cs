/*
 * Builds one Invoice per row read from "bills" through LegacyParser.ListAsync, converting columns
 * with the private Parser. The same "bills" source also feeds InvoiceRelatedContact and
 * InvoiceRelatedMatter. All three take their Id from the BillNo column, so an Invoice and its
 * related records built from the same row share an Id. Results come back as an async stream that
 * is read only as the caller enumerates it. The rest gives value equality, hashing, text output
 * and copying over the eight properties declared here, each building on the LegacyRecord base.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Legacy
{
	internal record Invoice : UniversalMigrator.Storage.Legacy.LegacyRecord<long>
	{
		public required bool IsInvoiced { get; init; }
		public required long Period { get; init; }
		public required long? Final_ReferenceCode { get; init; }
		public required long? PreBill_ReferenceCode { get; init; }
		public required decimal Total { get; init; }
		public required DateTime? Created_At { get; init; }
		public required DateTime? Updated_At { get; init; }
		public required long? Updated_By { get; init; }

		/// <summary>
		/// Adds only Total to the base display data.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Total);

		/// <summary>
		/// IsInvoiced is set to true for every row rather than read from a column. Total is taken
		/// from the Subtotal column.
		/// </summary>
		private static Invoice Parser(DataReaderParserContext Context) => new()
		{
			Id = Context.TryParseLong(Columns.BillNo)!,
			IsInvoiced = true,
			PreBill_ReferenceCode = Context.TryParseLong(Columns.Prebill_Ref).ZeroIsNull(),
			Final_ReferenceCode = Context.TryParseLong(Columns.Final_Ref).ZeroIsNull(),
			Period = Context.TryParseLong(Columns.Period),
			Total = Context.TryParseDecimal(Columns.Subtotal),
			Created_At = Context.TryParseDateTime(Columns.Create_Date),
			Updated_At = Context.Last_Modified(Expense_Window_Columns.Last_Modified),
			Updated_By = Context.TryParseLong(Columns.Unit_Posted).ZeroIsNull()
		};

		/// <summary>
		/// "bills" is passed as given. LegacyParser.ListAsync decides how a bare name is handled
		/// compared with the full SELECT statement used by ExpenseActivityTemplate.
		/// </summary>
		public static IAsyncEnumerable<Invoice> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "bills", Token);

		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			_ = stringBuilder.Append("Invoice");
			_ = stringBuilder.Append(" {");
			// A space always precedes the closing brace, since PrintMembers returns true. Null
			// values such as Updated_By print as nothing after their "= ".
			if (PrintMembers(stringBuilder))
			{
				_ = stringBuilder.Append(' ');
			}
			_ = stringBuilder.Append('}');
			return stringBuilder.ToString();
		}
		protected override bool PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder))
				builder.Append(", ");
			builder.Append("IsInvoiced = ");
			builder.Append(IsInvoiced.ToString());
			builder.Append(", Period = ");
			builder.Append(Period.ToString());
			builder.Append(", Final_ReferenceCode = ");
			builder.Append((object?)(Final_ReferenceCode));
			builder.Append(", PreBill_ReferenceCode = ");
			builder.Append((object?)(PreBill_ReferenceCode));
			builder.Append(", Total = ");
			builder.Append(Total.ToString());
			builder.Append(", Created_At = ");
			builder.Append((object?)((object?)Created_At));
			builder.Append(", Updated_At = ");
			builder.Append((object?)((object?)Updated_At));
			builder.Append(", Updated_By = ");
			builder.Append((object?)(Updated_By));
			return true;
		}
		public override int GetHashCode()
		{
			// Each property's hash is folded in as hash * -1521134295 + h and wraps on overflow
			// under unchecked. Keep this list in step with Equals.
			unchecked
			{
				int hash = base.GetHashCode();
				hash = hash * -1521134295 + System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(IsInvoiced);
				hash = hash * -1521134295 + System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(Period);
				hash = hash * -1521134295 + System.Collections.Generic.EqualityComparer<long?>.Default.GetHashCode(Final_ReferenceCode);
				hash = hash * -1521134295 + System.Collections.Generic.EqualityComparer<long?>.Default.GetHashCode(PreBill_ReferenceCode);
				hash = hash * -1521134295 + System.Collections.Generic.EqualityComparer<decimal>.Default.GetHashCode(Total);
				hash = hash * -1521134295 + System.Collections.Generic.EqualityComparer<DateTime?>.Default.GetHashCode(Created_At);
				hash = hash * -1521134295 + System.Collections.Generic.EqualityComparer<DateTime?>.Default.GetHashCode(Updated_At);
				hash = hash * -1521134295 + System.Collections.Generic.EqualityComparer<long?>.Default.GetHashCode(Updated_By);
				return hash;
			}
		}
		public virtual bool Equals(Invoice? other)
		{
			// True for the same reference, or for a non-null other that is base-equal and matches
			// all eight properties. Total compares decimals by value, so 1.0m equals 1.00m, and
			// the two also hash alike.
			return (object)this == other
				|| other is not null
					&& base.Equals(other)
					&& System.Collections.Generic.EqualityComparer<bool>.Default.Equals(IsInvoiced, other.IsInvoiced)
					&& System.Collections.Generic.EqualityComparer<long>.Default.Equals(Period, other.Period)
					&& System.Collections.Generic.EqualityComparer<long?>.Default.Equals(Final_ReferenceCode, other.Final_ReferenceCode)
					&& System.Collections.Generic.EqualityComparer<long?>.Default.Equals(PreBill_ReferenceCode, other.PreBill_ReferenceCode)
					&& System.Collections.Generic.EqualityComparer<decimal>.Default.Equals(Total, other.Total)
					&& System.Collections.Generic.EqualityComparer<DateTime?>.Default.Equals(Created_At, other.Created_At)
					&& System.Collections.Generic.EqualityComparer<DateTime?>.Default.Equals(Updated_At, other.Updated_At)
					&& System.Collections.Generic.EqualityComparer<long?>.Default.Equals(Updated_By, other.Updated_By);
		}
		/// <summary>
		/// Copies all eight properties, so with-expressions produce a complete clone.
		/// SetsRequiredMembers exempts it from the required-member initializer check.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
		protected Invoice(Invoice original)
			: base(original)
		{
			IsInvoiced = original.IsInvoiced;
			Period = original.Period;
			Final_ReferenceCode = original.Final_ReferenceCode;
			PreBill_ReferenceCode = original.PreBill_ReferenceCode;
			Total = original.Total;
			Created_At = original.Created_At;
			Updated_At = original.Updated_At;
			Updated_By = original.Updated_By;
		}
		public Invoice() : base()
		{
		}
	}

}
