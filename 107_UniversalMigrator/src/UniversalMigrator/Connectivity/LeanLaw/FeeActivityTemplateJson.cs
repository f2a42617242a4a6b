/*
 * Describes a fee template carried as JSON: billing and charge labels as text, a flag, an optional
 * date, a label, a description and an amount. Values are set once through init-only properties.
 * The text form, the hash and equality all take the base record's part first and then the seven
 * fields in declaration order. The debugger display shows Label rather than Description.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeanLaw
{
	public record FeeActivityTemplateJson: JsonBase
	{

		/// <summary>
		/// BilledState and ChargeType are kept as plain strings, so any text the JSON holds is
		/// accepted without checks.
		/// </summary>
		[JsonPropertyName("billedState")]
		private readonly string ft;

		[JsonPropertyName("chargeType")]
		private readonly string fu;

		/// <summary>
		/// If customFlag is absent from the JSON, the flag stays false, its default.
		/// </summary>
		[JsonPropertyName("customFlag")]
		private readonly bool fv;

		/// <summary>
		/// Date is nullable here, so a template can carry no date. Null stays distinct from
		/// default(DateTimeOffset).
		/// </summary>
		[JsonPropertyName("date")]
		private readonly DateTimeOffset? fw;

		[JsonPropertyName("label")]
		private readonly string fx;

		[JsonPropertyName("description")]
		private readonly string fy;

		[JsonPropertyName("amount")]
		private readonly decimal fz;

		/// <summary>
		/// Each property repeats the JSON name of its field, and the two must stay in step.
		/// </summary>
		[JsonInclude]
		[JsonPropertyName("billedState")]
		public string BilledState
		{
			get => ft;

			init => ft = value;
		}

		[JsonInclude]
		[JsonPropertyName("chargeType")]
		public string ChargeType
		{
			get => fu;

			init => fu = value;
		}

		[JsonInclude]
		[JsonPropertyName("customFlag")]
		public bool CustomFlag
		{
			get => fv;

			init => fv = value;
		}

		[JsonInclude]
		[JsonPropertyName("date")]
		public DateTimeOffset? Date
		{
			get => fw;

			init => fw = value;
		}

		[JsonInclude]
		[JsonPropertyName("label")]
		public string Label
		{
			get => fx;

			init => fx = value;
		}

		[JsonInclude]
		[JsonPropertyName("description")]
		public string Description
		{
			get => fy;

			init => fy = value;
		}

		[JsonInclude]
		[JsonPropertyName("amount")]
		public decimal Amount
		{
			get => fz;

			init => fz = value;
		}

		/// <summary>
		/// Adds Label through Data and Amount through Postfix after the base record's debugger
		/// display.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Label)
				.Postfix
				.Add(Amount);
		}

		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			_ = builder.Append("FeeActivityTemplateJson" + " { ");

			if (PrintMembers(builder))
			{
				_ = builder.Append(' ');
			}

			_ = builder.Append('}');

			return builder.ToString();
		}

		protected override bool PrintMembers(System.Text.StringBuilder builder)
		{
			// Writes the separator only after base members, so the text never starts with a comma.
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}

			builder.Append("BilledState" + " = ");
			builder.Append(BilledState);
			builder.Append(", " + "ChargeType" + " = ");
			builder.Append(ChargeType);
			builder.Append(", " + "CustomFlag" + " = ");
			builder.Append(CustomFlag);
			builder.Append(", " + "Date" + " = ");
			// A null Date appends nothing, so the text reads "Date = " followed directly by ",
			// Label = ".
			builder.Append(Date);
			builder.Append(", " + "Label" + " = ");
			builder.Append(Label);
			builder.Append(", " + "Description" + " = ");
			builder.Append(Description);
			builder.Append(", " + "Amount" + " = ");
			builder.Append(Amount);

			return true;
		}

		public override int GetHashCode()
		{
			// Each step is h = h * -1521134295 + hash(field), starting from the base hash. A null
			// Date hashes to 0, so a template with no date hashes like one whose Date contributes
			// 0.
			return (((((((((((((base.GetHashCode() * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ft)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(fu)) * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(fv)) * -1521134295) + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(fw)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(fx)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(fy)) * -1521134295) + EqualityComparer<decimal>.Default.GetHashCode(fz);
		}

		public virtual bool Equals(FeeActivityTemplateJson other)
		{
			// Returns true for the same instance, otherwise checks the base and then each field
			// with short-circuit &&. A null Date equals only another null Date, and a set Date
			// matches by instant, not by offset.
			return ((object)this == other) || (base.Equals(other) && EqualityComparer<string>.Default.Equals(ft, other.ft) && EqualityComparer<string>.Default.Equals(fu, other.fu) && EqualityComparer<bool>.Default.Equals(fv, other.fv) && EqualityComparer<DateTimeOffset?>.Default.Equals(fw, other.fw) && EqualityComparer<string>.Default.Equals(fx, other.fx) && EqualityComparer<string>.Default.Equals(fy, other.fy) && EqualityComparer<decimal>.Default.Equals(fz, other.fz));
		}

		/// <summary>
		/// Copies each field unchanged, so a with expression changes only the properties it names.
		/// </summary>
		protected FeeActivityTemplateJson(FeeActivityTemplateJson original): base(original)
		{
			ft = original.ft;
			fu = original.fu;
			fv = original.fv;
			fw = original.fw;
			fx = original.fx;
			fy = original.fy;
			fz = original.fz;
		}

		/// <summary>
		/// Starts with null text, CustomFlag false, Date null and Amount zero.
		/// </summary>
		public FeeActivityTemplateJson()
		{
		}

	}

}
