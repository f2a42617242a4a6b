/*
 * Holds one invoice carried as JSON: status flags, a reference, links to a matter, a client and an
 * optional list of matters, three dates, a nested state record and nested totals. Every value is
 * set once through an init-only property. The text form, the hash and equality all take the base
 * record's part first and then walk the eleven fields in declaration order, nesting the text and
 * equality of the linked and nested records. The record has no debugger display of its own beyond
 * what it inherits.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeanLaw
{
	public record InvoiceJson: JsonBase
	{

		/// <summary>
		/// The JSON name on each field matches the one on its property, and the two change
		/// together.
		/// </summary>
		[JsonPropertyName("active")]
		private readonly bool ga;

		[JsonPropertyName("reference")]
		private readonly string gb;

		[JsonPropertyName("matter")]
		private readonly JsonBase gc;

		[JsonPropertyName("client")]
		private readonly JsonBase gd;

		/// <summary>
		/// Nullable, so an absent list (null) stays distinct from a present one, even an empty one.
		/// </summary>
		[JsonPropertyName("matters")]
		private readonly ImmutableArray<JsonBase>? ge;

		[JsonPropertyName("processed")]
		private readonly bool gf;

		[JsonPropertyName("created")]
		private readonly DateTimeOffset gg;

		[JsonPropertyName("invoiceDate")]
		private readonly DateTimeOffset gh;

		[JsonPropertyName("due")]
		private readonly DateTimeOffset gi;

		/// <summary>
		/// State and Totals are nested records, so equality and hashing go through their own
		/// field-by-field members.
		/// </summary>
		[JsonPropertyName("state")]
		private readonly InvoiceJsonState gj;

		[JsonPropertyName("totals")]
		private readonly InvoiceJsonTotals gk;

		[JsonInclude]
		[JsonPropertyName("active")]
		public bool Active
		{
			get => ga;

			init => ga = value;
		}

		[JsonInclude]
		[JsonPropertyName("reference")]
		public string Reference
		{
			get => gb;

			init => gb = value;
		}

		[JsonInclude]
		[JsonPropertyName("matter")]
		public JsonBase Matter
		{
			get => gc;

			init => gc = value;
		}

		[JsonInclude]
		[JsonPropertyName("client")]
		public JsonBase Client
		{
			get => gd;

			init => gd = value;
		}

		/// <summary>
		/// A present Matters value wraps an array of links. The property has an init accessor only,
		/// so it cannot be assigned after construction.
		/// </summary>
		[JsonInclude]
		[JsonPropertyName("matters")]
		public ImmutableArray<JsonBase>? Matters
		{
			get => ge;

			init => ge = value;
		}

		[JsonInclude]
		[JsonPropertyName("processed")]
		public bool Processed
		{
			get => gf;

			init => gf = value;
		}

		[JsonInclude]
		[JsonPropertyName("created")]
		public DateTimeOffset Created
		{
			get => gg;

			init => gg = value;
		}

		[JsonInclude]
		[JsonPropertyName("invoiceDate")]
		public DateTimeOffset InvoiceDate
		{
			get => gh;

			init => gh = value;
		}

		[JsonInclude]
		[JsonPropertyName("due")]
		public DateTimeOffset Due
		{
			get => gi;

			init => gi = value;
		}

		[JsonInclude]
		[JsonPropertyName("state")]
		public InvoiceJsonState State
		{
			get => gj;

			init => gj = value;
		}

		[JsonInclude]
		[JsonPropertyName("totals")]
		public InvoiceJsonTotals Totals
		{
			get => gk;

			init => gk = value;
		}

		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			_ = builder.Append("InvoiceJson" + " { ");

			// PrintMembers always returns true, so a space comes before the closing brace.
			if (PrintMembers(builder))
			{
				_ = builder.Append(' ');
			}

			_ = builder.Append('}');

			return builder.ToString();
		}

		protected override bool PrintMembers(System.Text.StringBuilder builder)
		{
			// A comma is added only when the base printed something.
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}

			builder.Append("Active" + " = ");
			builder.Append(Active);
			builder.Append(", " + "Reference" + " = ");
			builder.Append(Reference);
			builder.Append(", " + "Matter" + " = ");
			builder.Append(Matter);
			builder.Append(", " + "Client" + " = ");
			builder.Append(Client);
			builder.Append(", " + "Matters" + " = ");
			// A null Matters appends nothing after "Matters = ".
			builder.Append(Matters);
			builder.Append(", " + "Processed" + " = ");
			builder.Append(Processed);
			builder.Append(", " + "Created" + " = ");
			builder.Append(Created);
			builder.Append(", " + "InvoiceDate" + " = ");
			builder.Append(InvoiceDate);
			builder.Append(", " + "Due" + " = ");
			builder.Append(Due);
			builder.Append(", " + "State" + " = ");
			builder.Append(State);
			builder.Append(", " + "Totals" + " = ");
			// Totals appends its own InvoiceJsonTotals { Amount = ..., BilledAmount = ... } text,
			// nested in braces.
			builder.Append(Totals);

			return true;
		}

		public override int GetHashCode()
		{
			// Folds eleven field hashes into the base hash in declaration order, with h = h *
			// -1521134295 + hash(field) at each step. The Matters hash comes from the identity of
			// the wrapped array, not from its items.
			return (((((((((((((((((((((base.GetHashCode() * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(ga)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(gb)) * -1521134295) + EqualityComparer<JsonBase>.Default.GetHashCode(gc)) * -1521134295) + EqualityComparer<JsonBase>.Default.GetHashCode(gd)) * -1521134295) + EqualityComparer<ImmutableArray<JsonBase>?>.Default.GetHashCode(ge)) * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(gf)) * -1521134295) + EqualityComparer<DateTimeOffset>.Default.GetHashCode(gg)) * -1521134295) + EqualityComparer<DateTimeOffset>.Default.GetHashCode(gh)) * -1521134295) + EqualityComparer<DateTimeOffset>.Default.GetHashCode(gi)) * -1521134295) + EqualityComparer<InvoiceJsonState>.Default.GetHashCode(gj)) * -1521134295) + EqualityComparer<InvoiceJsonTotals>.Default.GetHashCode(gk);
		}

		public virtual bool Equals(InvoiceJson other)
		{
			// Returns true for the same instance. Otherwise the base and then each field must
			// agree, stopping at the first mismatch. Matters compares wrapped arrays by identity,
			// so two lists with the same links but separate arrays differ. The dates compare
			// instants, so equal moments in different offsets match.
			return ((object)this == other) || (base.Equals(other) && EqualityComparer<bool>.Default.Equals(ga, other.ga) && EqualityComparer<string>.Default.Equals(gb, other.gb) && EqualityComparer<JsonBase>.Default.Equals(gc, other.gc) && EqualityComparer<JsonBase>.Default.Equals(gd, other.gd) && EqualityComparer<ImmutableArray<JsonBase>?>.Default.Equals(ge, other.ge) && EqualityComparer<bool>.Default.Equals(gf, other.gf) && EqualityComparer<DateTimeOffset>.Default.Equals(gg, other.gg) && EqualityComparer<DateTimeOffset>.Default.Equals(gh, other.gh) && EqualityComparer<DateTimeOffset>.Default.Equals(gi, other.gi) && EqualityComparer<InvoiceJsonState>.Default.Equals(gj, other.gj) && EqualityComparer<InvoiceJsonTotals>.Default.Equals(gk, other.gk));
		}

		/// <summary>
		/// Copies each field, so the copy shares its nested records and the same array wrapped by
		/// Matters.
		/// </summary>
		protected InvoiceJson(InvoiceJson original): base(original)
		{
			ga = original.ga;
			gb = original.gb;
			gc = original.gc;
			gd = original.gd;
			ge = original.ge;
			gf = original.gf;
			gg = original.gg;
			gh = original.gh;
			gi = original.gi;
			gj = original.gj;
			gk = original.gk;
		}

		/// <summary>
		/// All fields start at their defaults: false flags, null text and links, Matters null and
		/// default(DateTimeOffset) dates.
		/// </summary>
		public InvoiceJson()
		{
		}

	}

}
