/*
 * Defines one billing rate rule: which name it applies to, its RateSource and its level. It has no
 * parser or query of its own. RateRuleList creates these records while decoding its binary rate
 * block, and they reach callers through that list. The members below write out record text,
 * hashing, equality and copying for the three properties.
 */
using System.Runtime.CompilerServices;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeSlips.Legacy
{
	internal partial record RateRule : LegacyRecord
	{

		public required long NameId { get; init; }
		public required RateSource Source { get; init; }
		public required long Level { get; init; }

		/// <summary>
		/// Shows NameId and Level in the data part using N0 (thousands separators) and Source as
		/// the postfix. The formats are passed to the builder as expression text.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{

			return base
				.GetDebuggerDisplayBuilder(Builder)
				.Data.AddExpression(NameId, "x => $\"{x:N0}\"")
				.Data.AddExpression(Level, "x => $\"{x:N0}\"")
				.Postfix.AddExpression(Source, "x => $\"{x}\"");
		}

	}

	internal partial record RateRule
	{

		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.Append($"{nameof(RateRule)} {{ ");
			if (PrintMembers(sb))
				sb.Append(' ');
			sb.Append('}');
			return sb.ToString();
		}

		protected override bool PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder))
				builder.Append($", ");
			builder.Append($"{nameof(NameId)} = ");
			builder.Append(NameId.ToString());
			builder.Append($", ");
			builder.Append($"{nameof(Source)} = ");
			builder.Append(Source.ToString());
			builder.Append($", ");
			builder.Append($"{nameof(Level)} = ");
			builder.Append(Level.ToString());
			return true;
		}

		/// <summary>
		/// Combines the base hash with NameId, Source and Level. RateRuleList's own hash never
		/// reaches these values, because it hashes its Rules array by reference.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				var hashCode = base.GetHashCode();
				hashCode = (hashCode * -1521134295) + EqualityComparer<long>.Default.GetHashCode(NameId);
				hashCode = (hashCode * -1521134295) + EqualityComparer<RateSource>.Default.GetHashCode(Source);
				hashCode = (hashCode * -1521134295) + EqualityComparer<long>.Default.GetHashCode(Level);
				return hashCode;
			}
		}

		/// <summary>
		/// Value equality over NameId, Source and Level, after the base comparison.
		/// </summary>
		public virtual bool Equals(RateRule other)
		{
			return (ReferenceEquals(this, other))
				|| (base.Equals(other)
				&& EqualityComparer<long>.Default.Equals(NameId, other.NameId)
				&& EqualityComparer<RateSource>.Default.Equals(Source, other.Source)
				&& EqualityComparer<long>.Default.Equals(Level, other.Level));
		}

		[SetsRequiredMembers]
		protected RateRule(RateRule original) : base(original)
		{
			NameId = original.NameId;
			Source = original.Source;
			Level = original.Level;
		}

		public RateRule()
		{
		}

	}

}
