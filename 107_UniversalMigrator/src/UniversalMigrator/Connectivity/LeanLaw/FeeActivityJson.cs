/*
 * Holds one fee entry carried as JSON: links to account, matter and invoice records, a date, an
 * amount and two text fields, each set once through an init-only property. It has no client link,
 * and Amount comes before the text fields. The text form, the hash, equality and the copy
 * constructor all follow that order after the base record's part.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeanLaw
{
	public record FeeActivityJson: JsonBase
	{

		/// <summary>
		/// Each field shares its JSON name with its public property, and the two must change
		/// together.
		/// </summary>
		[JsonPropertyName("account")]
		private readonly JsonBase fm;

		[JsonPropertyName("matter")]
		private readonly JsonBase fn;

		[JsonPropertyName("invoice")]
		private readonly JsonBase fo;

		/// <summary>
		/// A dated fee always has a date value, because the field is not nullable. If the JSON
		/// gives none, it stays default(DateTimeOffset).
		/// </summary>
		[JsonPropertyName("date")]
		private readonly DateTimeOffset fp;

		[JsonPropertyName("amount")]
		private readonly decimal fq;

		[JsonPropertyName("description")]
		private readonly string fr;

		[JsonPropertyName("note")]
		private readonly string fs;

		/// <summary>
		/// The init accessor allows setting only during construction, object initializers or with
		/// expressions.
		/// </summary>
		[JsonInclude]
		[JsonPropertyName("account")]
		public JsonBase Account
		{
			get => fm;

			init => fm = value;
		}

		[JsonInclude]
		[JsonPropertyName("matter")]
		public JsonBase Matter
		{
			get => fn;

			init => fn = value;
		}

		[JsonInclude]
		[JsonPropertyName("invoice")]
		public JsonBase Invoice
		{
			get => fo;

			init => fo = value;
		}

		[JsonInclude]
		[JsonPropertyName("date")]
		public DateTimeOffset Date
		{
			get => fp;

			init => fp = value;
		}

		[JsonInclude]
		[JsonPropertyName("amount")]
		public decimal Amount
		{
			get => fq;

			init => fq = value;
		}

		[JsonInclude]
		[JsonPropertyName("description")]
		public string Description
		{
			get => fr;

			init => fr = value;
		}

		[JsonInclude]
		[JsonPropertyName("note")]
		public string Note
		{
			get => fs;

			init => fs = value;
		}

		/// <summary>
		/// Adds Description through Data and Amount through Postfix on top of the base record's
		/// debugger display.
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
			_ = builder.Append("FeeActivityJson" + " { ");

			if (PrintMembers(builder))
			{
				_ = builder.Append(' ');
			}

			_ = builder.Append('}');

			return builder.ToString();
		}

		protected override bool PrintMembers(System.Text.StringBuilder builder)
		{
			// The separator is added only when the base printed members, so no leading comma
			// appears otherwise.
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}

			builder.Append("Account" + " = ");
			// A null link appends nothing. A non-null link appends its own ToString text.
			builder.Append(Account);
			builder.Append(", " + "Matter" + " = ");
			builder.Append(Matter);
			builder.Append(", " + "Invoice" + " = ");
			builder.Append(Invoice);
			builder.Append(", " + "Date" + " = ");
			builder.Append(Date);
			builder.Append(", " + "Amount" + " = ");
			builder.Append(Amount);
			builder.Append(", " + "Description" + " = ");
			builder.Append(Description);
			builder.Append(", " + "Note" + " = ");
			builder.Append(Note);

			return true;
		}

		public override int GetHashCode()
		{
			// Mixes each field's hash into the base hash, h = h * -1521134295 + hash(field), in
			// declaration order. Decimal hashing follows decimal equality, so Amount 7.5 and 7.50
			// hash alike.
			return (((((((((((((base.GetHashCode() * -1521134295) + EqualityComparer<JsonBase>.Default.GetHashCode(fm)) * -1521134295) + EqualityComparer<JsonBase>.Default.GetHashCode(fn)) * -1521134295) + EqualityComparer<JsonBase>.Default.GetHashCode(fo)) * -1521134295) + EqualityComparer<DateTimeOffset>.Default.GetHashCode(fp)) * -1521134295) + EqualityComparer<decimal>.Default.GetHashCode(fq)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(fr)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(fs);
		}

		public virtual bool Equals(FeeActivityJson other)
		{
			// Returns true for the same instance. Otherwise the base must agree first, and then
			// each field is checked in order, stopping at the first difference.
			return ((object)this == other) || (base.Equals(other) && EqualityComparer<JsonBase>.Default.Equals(fm, other.fm) && EqualityComparer<JsonBase>.Default.Equals(fn, other.fn) && EqualityComparer<JsonBase>.Default.Equals(fo, other.fo) && EqualityComparer<DateTimeOffset>.Default.Equals(fp, other.fp) && EqualityComparer<decimal>.Default.Equals(fq, other.fq) && EqualityComparer<string>.Default.Equals(fr, other.fr) && EqualityComparer<string>.Default.Equals(fs, other.fs));
		}

		/// <summary>
		/// Assigns every field from the original. Nested JsonBase links end up shared by both
		/// records, not duplicated.
		/// </summary>
		protected FeeActivityJson(FeeActivityJson original): base(original)
		{
			fm = original.fm;
			fn = original.fn;
			fo = original.fo;
			fp = original.fp;
			fq = original.fq;
			fr = original.fr;
			fs = original.fs;
		}

		/// <summary>
		/// All fields start at their defaults: null links and text, zero Amount and
		/// default(DateTimeOffset).
		/// </summary>
		public FeeActivityJson()
		{
		}

	}

}
