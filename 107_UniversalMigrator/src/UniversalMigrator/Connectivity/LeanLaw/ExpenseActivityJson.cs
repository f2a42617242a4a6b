/*
 * Holds one expense entry carried as JSON: links to account, client, matter and invoice records, a
 * date, two text fields and an amount. Each value sits in a readonly field behind an init-only
 * property, so it is set once, by an object initializer, a with expression or the serializer, and
 * stays fixed afterwards. Equality, hashing and the text form take the base record's part first
 * and then visit the same eight fields in declaration order. A new field must therefore be added
 * to PrintMembers, GetHashCode, Equals and the copy constructor together.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeanLaw
{
	public record ExpenseActivityJson: JsonBase
	{

		/// <summary>
		/// Each field and the property that exposes it carry the same JSON name, so rename both
		/// together.
		/// </summary>
		[JsonPropertyName("account")]
		private readonly JsonBase fe;

		[JsonPropertyName("client")]
		private readonly JsonBase ff;

		[JsonPropertyName("matter")]
		private readonly JsonBase fg;

		[JsonPropertyName("invoice")]
		private readonly JsonBase fh;

		[JsonPropertyName("date")]
		private readonly DateTimeOffset fi;

		[JsonPropertyName("description")]
		private readonly string fj;

		[JsonPropertyName("note")]
		private readonly string fk;

		[JsonPropertyName("amount")]
		private readonly decimal fl;

		/// <summary>
		/// The init accessor allows a value only while the object is being built or copied by a
		/// with expression, never in a later assignment.
		/// </summary>
		[JsonInclude]
		[JsonPropertyName("account")]
		public JsonBase Account
		{
			get => fe;

			init => fe = value;
		}

		[JsonInclude]
		[JsonPropertyName("client")]
		public JsonBase Client
		{
			get => ff;

			init => ff = value;
		}

		[JsonInclude]
		[JsonPropertyName("matter")]
		public JsonBase Matter
		{
			get => fg;

			init => fg = value;
		}

		[JsonInclude]
		[JsonPropertyName("invoice")]
		public JsonBase Invoice
		{
			get => fh;

			init => fh = value;
		}

		[JsonInclude]
		[JsonPropertyName("date")]
		public DateTimeOffset Date
		{
			get => fi;

			init => fi = value;
		}

		[JsonInclude]
		[JsonPropertyName("description")]
		public string Description
		{
			get => fj;

			init => fj = value;
		}

		[JsonInclude]
		[JsonPropertyName("note")]
		public string Note
		{
			get => fk;

			init => fk = value;
		}

		[JsonInclude]
		[JsonPropertyName("amount")]
		public decimal Amount
		{
			get => fl;

			init => fl = value;
		}

		/// <summary>
		/// Starts from the base record's debugger display, adds Description through Data, then adds
		/// Amount through Postfix.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description)
				.Postfix
				.Add(Amount);
		}

		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			_ = builder.Append("ExpenseActivityJson" + " { ");

			// PrintMembers here always returns true, so a space always comes before the closing
			// brace, giving e.g. ExpenseActivityJson { ..., Amount = 12.50 }.
			if (PrintMembers(builder))
			{
				_ = builder.Append(' ');
			}

			_ = builder.Append('}');

			return builder.ToString();
		}

		protected override bool PrintMembers(System.Text.StringBuilder builder)
		{
			// The comma is written only when the base wrote members, so the text never opens with
			// a stray separator.
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}

			builder.Append("Account" + " = ");
			// Linked records are appended as objects, so their own ToString text is nested inside
			// this one. A null link appends nothing, leaving "Account = " followed straight by the
			// next comma.
			builder.Append(Account);
			builder.Append(", " + "Client" + " = ");
			builder.Append(Client);
			builder.Append(", " + "Matter" + " = ");
			builder.Append(Matter);
			builder.Append(", " + "Invoice" + " = ");
			builder.Append(Invoice);
			builder.Append(", " + "Date" + " = ");
			builder.Append(Date);
			builder.Append(", " + "Description" + " = ");
			builder.Append(Description);
			builder.Append(", " + "Note" + " = ");
			builder.Append(Note);
			builder.Append(", " + "Amount" + " = ");
			builder.Append(Amount);

			return true;
		}

		public override int GetHashCode()
		{
			// Folds the base hash and each field's hash in declaration order as h = h *
			// -1521134295 + hash(field). Because the order counts, the same two links swapped
			// between Client and Matter give a different hash.
			return (((((((((((((((base.GetHashCode() * -1521134295) + EqualityComparer<JsonBase>.Default.GetHashCode(fe)) * -1521134295) + EqualityComparer<JsonBase>.Default.GetHashCode(ff)) * -1521134295) + EqualityComparer<JsonBase>.Default.GetHashCode(fg)) * -1521134295) + EqualityComparer<JsonBase>.Default.GetHashCode(fh)) * -1521134295) + EqualityComparer<DateTimeOffset>.Default.GetHashCode(fi)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(fj)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(fk)) * -1521134295) + EqualityComparer<decimal>.Default.GetHashCode(fl);
		}

		public virtual bool Equals(ExpenseActivityJson other)
		{
			// Returns true at once for the same instance. Otherwise the base must agree and then
			// each field in turn, with && stopping at the first mismatch. Date compares instants,
			// so 10:00 +00:00 equals 11:00 +01:00, and Amount compares values, so 5.0 equals 5.00.
			return ((object)this == other) || (base.Equals(other) && EqualityComparer<JsonBase>.Default.Equals(fe, other.fe) && EqualityComparer<JsonBase>.Default.Equals(ff, other.ff) && EqualityComparer<JsonBase>.Default.Equals(fg, other.fg) && EqualityComparer<JsonBase>.Default.Equals(fh, other.fh) && EqualityComparer<DateTimeOffset>.Default.Equals(fi, other.fi) && EqualityComparer<string>.Default.Equals(fj, other.fj) && EqualityComparer<string>.Default.Equals(fk, other.fk) && EqualityComparer<decimal>.Default.Equals(fl, other.fl));
		}

		/// <summary>
		/// Copies each field as it stands, so linked JsonBase records are shared with the original
		/// rather than cloned.
		/// </summary>
		protected ExpenseActivityJson(ExpenseActivityJson original): base(original)
		{
			fe = original.fe;
			ff = original.ff;
			fg = original.fg;
			fh = original.fh;
			fi = original.fi;
			fj = original.fj;
			fk = original.fk;
			fl = original.fl;
		}

		/// <summary>
		/// Leaves links and text null, Amount zero and Date at default(DateTimeOffset) until init
		/// accessors set them.
		/// </summary>
		public ExpenseActivityJson()
		{
		}

	}

}
