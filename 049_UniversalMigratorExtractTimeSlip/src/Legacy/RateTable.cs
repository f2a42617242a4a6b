/*
 * Decodes a rate level table from the legacy qryRateLevels query. Its NameType and RateLevelType
 * come from ordinary columns, and a map from level to rate is unpacked from the binary RateLevels
 * column. Parser reads a little-endian row count and walks fixed seven-byte rows. For each row it
 * stores the level byte together with a signed 32-bit amount scaled down by 10,000. ListAsync
 * supplies the SELECT and the parser to LegacyParser for streaming.
 */
using System.Buffers.Binary;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeSlips.Legacy
{
	internal partial record RateTable : LegacyRecord<long>
	{

		public required NameType NameType { get; init; }
		public required RateLevelType Type { get; init; }
		public required ImmutableDictionary<long, decimal> Rates { get; init; }

		/// <summary>
		/// Only Type is added to the debugger display; the rates are not shown.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{

			return base
				.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Type);
		}

	}

	internal partial record RateTable
	{

		private static RateTable Parser(DataReaderParserContext Context)
		{
			byte[] bytes = Context.TryParseBytes("RateLevels");

			const int STARTINDEX = 0x06;
			const int RECORDLENGTH = 0x07;

			const int LEVELOFFSET = 0x02;
			const int LEVELINDEXSTART = 0x03;
			const int LEVELINDEXEND = 0x07;


			const int DIVISOR = 10000;

			var rules = new Dictionary<long, decimal>();

			// chunk this into 7 byte blocks

			short numrows = BinaryPrimitives.ReadInt16LittleEndian(bytes.AsSpan()[0x04..0x06]);

			// The row count is the signed 16-bit little-endian value at bytes 4–5. Rows start
			// right after it at byte 6, and a count of zero or less leaves Rates empty.
			for (int i = 0; i < numrows; i++)
			{

				// Row i runs from 6 + 7 × i up to, but not including, the next row. For i = 1 that
				// is bytes 13–19, with the level at byte 15 and the amount at bytes 16–19.
				int start = STARTINDEX + (RECORDLENGTH * i);
				int end = start + RECORDLENGTH;

				var rulebytes = bytes[start..end];

				byte level = rulebytes[LEVELOFFSET];
				// The amount is a signed fixed-point value with four decimal places: a raw
				// 1,250,000 gives 125, and a raw -5,000 gives -0.5.
				decimal amount = BinaryPrimitives.ReadInt32LittleEndian(rulebytes[LEVELINDEXSTART..LEVELINDEXEND]) / (decimal)DIVISOR;

				// Uses indexer assignment, not Add. A level repeated in the block therefore keeps
				// the amount from its last row instead of throwing.
				rules[level] = amount;

			}

			// Rates is snapshotted into an immutable dictionary keyed by the level byte widened to
			// long.
			return new()
			{
				Id = Context.TryParseRecordId("r_RateLvID"),
				Type = Context.TryParseEnum<RateLevelType>("RateType"),
				NameType = Context.TryParseEnum<NameType>("NType"),
				Rates = rules.ToImmutableDictionary(),
			};

		}

		public static IAsyncEnumerable<RateTable> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			string sql = """
				SELECT [r_RateLvID],
					   [NType],
					   [RateType],
					   [RateLevels]
				FROM [dbo].[qryRateLevels] 
				""";

			return LegacyParser.ListAsync<RateTable>(ConnectionString, ConnectionType, Parser, sql, Token);
		}

		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.Append($"{nameof(RateTable)} {{ ");
			if (PrintMembers(sb))
				sb.Append(' ');
			sb.Append('}');
			return sb.ToString();
		}

		protected override bool PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder))
				builder.Append($", ");
			builder.Append($"{nameof(NameType)} = ");
			builder.Append(NameType.ToString());
			builder.Append($", ");
			builder.Append($"{nameof(Type)} = ");
			builder.Append(Type.ToString());
			builder.Append($", ");
			builder.Append($"{nameof(Rates)} = ");
			builder.Append(Rates);
			return true;
		}

		/// <summary>
		/// Rates adds the dictionary's reference-based hash, matching how Equals treats it.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				var hashCode = base.GetHashCode();
				hashCode = (hashCode * -1521134295) + EqualityComparer<NameType>.Default.GetHashCode(NameType);
				hashCode = (hashCode * -1521134295) + EqualityComparer<RateLevelType>.Default.GetHashCode(Type);
				hashCode = (hashCode * -1521134295) + EqualityComparer<ImmutableDictionary<long, decimal>>.Default.GetHashCode(Rates);
				return hashCode;
			}
		}

		/// <summary>
		/// Rates compares by dictionary reference, since ImmutableDictionary does not override
		/// Equals. Two tables parsed separately are unequal even when their rates are identical.
		/// </summary>
		public virtual bool Equals(RateTable other)
		{
			return (ReferenceEquals(this, other))
				|| (base.Equals(other)
				&& EqualityComparer<NameType>.Default.Equals(NameType, other.NameType)
				&& EqualityComparer<RateLevelType>.Default.Equals(Type, other.Type)
				&& EqualityComparer<ImmutableDictionary<long, decimal>>.Default.Equals(Rates, other.Rates));
		}

		/// <summary>
		/// The copy keeps a reference to the same Rates dictionary, so it still compares equal to
		/// the original.
		/// </summary>
		[SetsRequiredMembers]
		protected RateTable(RateTable original) : base(original)
		{
			NameType = original.NameType;
			Type = original.Type;
			Rates = original.Rates;
		}

		public RateTable()
		{
		}

	}

}
