/*
 * Holds the two totals of an invoice: an amount and a billed amount, both decimals set once
 * through init-only properties. InvoiceJson nests this record as its Totals. The hash, equality
 * and text form take the base record's part first and then Amount before BilledAmount.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeanLaw
{
	public record InvoiceJsonTotals: JsonRecord
	{

		[JsonPropertyName("amount")]
		private readonly decimal gl;

		/// <summary>
		/// The JSON key is billed_amount with an underscore, so it must stay exactly as written on
		/// both field and property.
		/// </summary>
		[JsonPropertyName("billed_amount")]
		private readonly decimal gm;

		[JsonInclude]
		[JsonPropertyName("amount")]
		public decimal Amount
		{
			get => gl;

			init => gl = value;
		}

		[JsonInclude]
		[JsonPropertyName("billed_amount")]
		public decimal BilledAmount
		{
			get => gm;

			init => gm = value;
		}

		/// <summary>
		/// Only BilledAmount is added to the base debugger display. Amount appears in ToString but
		/// not here.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add(BilledAmount);
		}

		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			_ = builder.Append("InvoiceJsonTotals" + " { ");

			if (PrintMembers(builder))
			{
				_ = builder.Append(' ');
			}

			_ = builder.Append('}');

			return builder.ToString();
		}

		protected override bool PrintMembers(System.Text.StringBuilder builder)
		{
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}

			builder.Append("Amount" + " = ");
			builder.Append(Amount);
			builder.Append(", " + "BilledAmount" + " = ");
			builder.Append(BilledAmount);

			return true;
		}

		public override int GetHashCode()
		{
			// hash = (base * -1521134295 + hash(Amount)) * -1521134295 + hash(BilledAmount), so
			// Amount 100 with BilledAmount 80 hashes differently from the reverse.
			return (((base.GetHashCode() * -1521134295) + EqualityComparer<decimal>.Default.GetHashCode(gl)) * -1521134295) + EqualityComparer<decimal>.Default.GetHashCode(gm);
		}

		public virtual bool Equals(InvoiceJsonTotals other)
		{
			// Both decimals compare by value, so 100.0 equals 100.00. This runs only after the
			// same-instance check and the base comparison.
			return ((object)this == other) || (base.Equals(other) && EqualityComparer<decimal>.Default.Equals(gl, other.gl) && EqualityComparer<decimal>.Default.Equals(gm, other.gm));
		}

		/// <summary>
		/// Copies both amounts, so a with expression changes only the ones it names.
		/// </summary>
		protected InvoiceJsonTotals(InvoiceJsonTotals original): base(original)
		{
			gl = original.gl;
			gm = original.gm;
		}

		public InvoiceJsonTotals()
		{
		}

	}

}
