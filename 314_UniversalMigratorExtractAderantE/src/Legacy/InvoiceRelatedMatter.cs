/*
 * Produces one InvoiceRelatedMatter per "bills" row, pairing the bill number with a matter id
 * taken from Contract_No. Parser is passed to LegacyParser.ListAsync, which streams the results.
 * The other members give value equality, hashing, text output and copying over the two properties,
 * building on the LegacyRecord base.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Legacy
{
	internal record InvoiceRelatedMatter : UniversalMigrator.Storage.Legacy.LegacyRecord<long>
	{
		public required long? Matter_Id { get; init; }
		public required long Invoice_Id { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Matter_Id)
			.Data.Add(Invoice_Id);

		/// <summary>
		/// Id and Invoice_Id both read BillNo. Matter_Id goes through the context's Matter_Id
		/// helper and is nullable, unlike Contact_Id in InvoiceRelatedContact.
		/// </summary>
		private static InvoiceRelatedMatter Parser(DataReaderParserContext Context) => new()
		{
			Id = Context.TryParseLong(Columns.BillNo)!,
			Matter_Id = Context.Matter_Id(Columns.Contract_No),
			Invoice_Id = Context.TryParseLong(Columns.BillNo)!
		};

		public static IAsyncEnumerable<InvoiceRelatedMatter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "bills", Token);

		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			_ = stringBuilder.Append("InvoiceRelatedMatter");
			_ = stringBuilder.Append(" {");
			if (PrintMembers(stringBuilder))
			{
				_ = stringBuilder.Append(' ');
			}
			_ = stringBuilder.Append('}');
			return stringBuilder.ToString();
		}
		/// <summary>
		/// A null Matter_Id prints nothing after "Matter_Id = ", since appending a null object adds
		/// no text.
		/// </summary>
		protected override bool PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder))
				builder.Append(", ");
			builder.Append("Matter_Id = ");
			builder.Append((object?)(Matter_Id));
			builder.Append(", Invoice_Id = ");
			builder.Append(Invoice_Id.ToString());
			return true;
		}
		public override int GetHashCode()
		{
			// The default comparer hashes a null Matter_Id as zero. That value is then folded in
			// the same way as Invoice_Id.
			unchecked
			{
				int hash = base.GetHashCode();
				hash = hash * -1521134295 + System.Collections.Generic.EqualityComparer<long?>.Default.GetHashCode(Matter_Id);
				hash = hash * -1521134295 + System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(Invoice_Id);
				return hash;
			}
		}
		public virtual bool Equals(InvoiceRelatedMatter? other)
		{
			// Two null Matter_Ids compare equal, so records with no matter and the same other
			// values are equal.
			return (object)this == other
				|| other is not null
					&& base.Equals(other)
					&& System.Collections.Generic.EqualityComparer<long?>.Default.Equals(Matter_Id, other.Matter_Id)
					&& System.Collections.Generic.EqualityComparer<long>.Default.Equals(Invoice_Id, other.Invoice_Id);
		}
		/// <summary>
		/// Copies both properties for with-expressions. SetsRequiredMembers covers the required
		/// members without an initializer.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
		protected InvoiceRelatedMatter(InvoiceRelatedMatter original)
			: base(original)
		{
			Matter_Id = original.Matter_Id;
			Invoice_Id = original.Invoice_Id;
		}
		public InvoiceRelatedMatter() : base()
		{
		}
	}

}
