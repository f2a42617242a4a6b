/*
 * Produces one InvoiceRelatedContact per "bills" row, linking the bill number to the contact value
 * held in Unit_Entd. ListAsync hands the private Parser to LegacyParser.ListAsync and streams the
 * resulting records. The other members give value equality, hashing, text output and copying over
 * Contact_Id and Invoice_Id, on top of the LegacyRecord base.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Legacy
{
	internal record InvoiceRelatedContact : UniversalMigrator.Storage.Legacy.LegacyRecord<long>
	{
		public required long Contact_Id { get; init; }
		public required long Invoice_Id { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Contact_Id)
			.Data.Add(Invoice_Id);

		/// <summary>
		/// Id and Invoice_Id both read BillNo, so they are always equal.
		/// </summary>
		private static InvoiceRelatedContact Parser(DataReaderParserContext Context) => new()
		{
			Id = Context.TryParseLong(Columns.BillNo)!,
			Contact_Id = Context.TryParseLong(Columns.Unit_Entd)!,
			Invoice_Id = Context.TryParseLong(Columns.BillNo)!
		};

		public static IAsyncEnumerable<InvoiceRelatedContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "bills", Token);

		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			_ = stringBuilder.Append("InvoiceRelatedContact");
			_ = stringBuilder.Append(" {");
			if (PrintMembers(stringBuilder))
			{
				_ = stringBuilder.Append(' ');
			}
			_ = stringBuilder.Append('}');
			return stringBuilder.ToString();
		}
		/// <summary>
		/// Both properties are non-nullable longs, so each always prints as a number, e.g.
		/// "Contact_Id = 12, Invoice_Id = 7".
		/// </summary>
		protected override bool PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder))
				builder.Append(", ");
			builder.Append("Contact_Id = ");
			builder.Append(Contact_Id.ToString());
			builder.Append(", Invoice_Id = ");
			builder.Append(Invoice_Id.ToString());
			return true;
		}
		public override int GetHashCode()
		{
			// Folds the base hash and then both ids in the same order that Equals compares them.
			// Keep the two methods in step.
			unchecked
			{
				int hash = base.GetHashCode();
				hash = hash * -1521134295 + System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(Contact_Id);
				hash = hash * -1521134295 + System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(Invoice_Id);
				return hash;
			}
		}
		public virtual bool Equals(InvoiceRelatedContact? other)
		{
			return (object)this == other
				|| other is not null
					&& base.Equals(other)
					&& System.Collections.Generic.EqualityComparer<long>.Default.Equals(Contact_Id, other.Contact_Id)
					&& System.Collections.Generic.EqualityComparer<long>.Default.Equals(Invoice_Id, other.Invoice_Id);
		}
		/// <summary>
		/// Copies both ids for with-expressions. SetsRequiredMembers lets this constructor skip the
		/// required-member initializer check.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
		protected InvoiceRelatedContact(InvoiceRelatedContact original)
			: base(original)
		{
			Contact_Id = original.Contact_Id;
			Invoice_Id = original.Invoice_Id;
		}
		public InvoiceRelatedContact() : base()
		{
		}
	}
}
