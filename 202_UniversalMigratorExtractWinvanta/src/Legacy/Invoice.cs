/*
 * Loads every invoice row from TBLInvoice into records keyed by a two-part tuple.
 * LegacyParser.ListAsync runs the query and maps each row with Parser, with no Distinct step, so
 * rows come back as the database returns them. The amounts are decimals and the date is nullable.
 * ToString, Equals and GetHashCode all cover the same five fields after the base members.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Winvantage.Legacy
{
	record Invoice : UniversalMigrator.Storage.Legacy.LegacyRecord<(System.String Id, System.String Date)>
	{
		private readonly global::System.String invoiceNumber;
		private readonly global::System.String matter_Id;
		private readonly global::System.Decimal outstandingBalance;
		private readonly global::System.Decimal invoiceAmount;
		private readonly global::System.DateTime? invoiceDate;

		public required global::System.String InvoiceNumber
		{
			get => this.invoiceNumber;
			init => this.invoiceNumber = value;
		}

		public required global::System.String Matter_Id
		{
			get => this.matter_Id;
			init => this.matter_Id = value;
		}

		public required global::System.Decimal OutstandingBalance
		{
			get => this.outstandingBalance;
			init => this.outstandingBalance = value;
		}

		public required global::System.Decimal InvoiceAmount
		{
			get => this.invoiceAmount;
			init => this.invoiceAmount = value;
		}

		public required global::System.DateTime? InvoiceDate
		{
			get => this.invoiceDate;
			init => this.invoiceDate = value;
		}


		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.InvoiceNumber);

		/// <summary>
		/// Matref and InvoiceNumber are each read twice, once into the Id tuple and once into their
		/// own properties. For Matref "M100" and invoice "INV5", Id is ("M100", "INV5"), and
		/// Matter_Id and InvoiceNumber repeat those values. Both reads are asked to throw on
		/// failure. The date read is passed to OldIsNull with a null DateTime? argument, and the
		/// amounts use TryParseDecimal without the throw flag.
		/// </summary>
		static Invoice Parser(global::System.Data.DataReaderParserContext Context) =>
			new()
			{
				Id = new(Context.TryParseString("Matref", throw_on_failure: true),
					Context.TryParseString("InvoiceNumber", throw_on_failure: true)),
				Matter_Id = Context.TryParseString("Matref", throw_on_failure: true),
				InvoiceNumber = Context.TryParseString("InvoiceNumber", throw_on_failure: true),
				InvoiceDate = Context.TryParseDateTime("InvoiceDate").OldIsNull(default(System.DateTime?)),
				OutstandingBalance = Context.TryParseDecimal("OutstandingBalance"),
				InvoiceAmount = Context.TryParseDecimal("InvoiceAmount")
			};

		public static global::System.Collections.Generic.IAsyncEnumerable<Invoice> ListAsync(
			global::System.String ConnectionString, global::UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, global::System.Threading.CancellationToken Token = default) =>
				global::UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser,
					@"SELECT Matref, InvoiceNumber, InvoiceDate, OutstandingBalance, InvoiceAmount FROM [{1}].[dbo].[TBLInvoice]", Token);

		public override string ToString() {
			StringBuilder builder = new StringBuilder();
			builder.Append("Invoice");
			builder.Append(" { ");
			if (this.PrintMembers(builder))
			{
				builder.Append(' ');
			}
			builder.Append('}');
			return builder.ToString();
		}

		/// <summary>
		/// InvoiceDate is a Nullable&lt;DateTime&gt;, whose ToString gives an empty string when it
		/// has no value, so a missing date prints as "InvoiceDate = " with nothing after it. The
		/// decimals and the date are formatted with the current culture.
		/// </summary>
		protected override bool PrintMembers(StringBuilder builder) {
		    if (base.PrintMembers(builder))
		    {
		        builder.Append(", ");
		    }
		    builder.Append("InvoiceNumber = ");
		    builder.Append(this.InvoiceNumber);
		    builder.Append(", Matter_Id = ");
		    builder.Append(this.Matter_Id);
		    builder.Append(", OutstandingBalance = ");
		    builder.Append(this.OutstandingBalance.ToString());
		    builder.Append(", InvoiceAmount = ");
		    builder.Append(this.InvoiceAmount.ToString());
		    builder.Append(", InvoiceDate = ");
		    builder.Append(this.InvoiceDate.ToString());
		    return true;
		}

		public override int GetHashCode() {
		    return ((((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.invoiceNumber)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.matter_Id)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(this.outstandingBalance)) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(this.invoiceAmount)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(this.invoiceDate);
		}

		/// <summary>
		/// Decimal equality ignores trailing zeros, so amounts of 10.0 and 10.00 compare equal and
		/// their hashes match. A null InvoiceDate equals only another null.
		/// </summary>
		public virtual bool Equals(Invoice? other) {
		    return (object)this == other || base.Equals(other) && EqualityComparer<string>.Default.Equals(this.invoiceNumber, other.invoiceNumber) && EqualityComparer<string>.Default.Equals(this.matter_Id, other.matter_Id) && EqualityComparer<decimal>.Default.Equals(this.outstandingBalance, other.outstandingBalance) && EqualityComparer<decimal>.Default.Equals(this.invoiceAmount, other.invoiceAmount) && EqualityComparer<DateTime?>.Default.Equals(this.invoiceDate, other.invoiceDate);
		}

		/// <summary>
		/// Copy constructor for with expressions. It copies all five backing fields, and
		/// SetsRequiredMembers tells the compiler that the required properties are already set.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
		protected Invoice(Invoice original)
		    : base(original)
		{
		    this.invoiceNumber = original.invoiceNumber;
		    this.matter_Id = original.matter_Id;
		    this.outstandingBalance = original.outstandingBalance;
		    this.invoiceAmount = original.invoiceAmount;
		    this.invoiceDate = original.invoiceDate;
		}

		public Invoice()
		{
		}
    }
}
