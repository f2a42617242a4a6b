/*
 * Decodes a name's billing rate setup from the legacy qryNameRoles query. Defaults come from three
 * ordinary columns, and a list of RateRule entries is unpacked from the binary RateBlock column.
 * Parser reads a little-endian rule count from the block, slices fixed-length rule records after a
 * header, and makes stored levels zero-based by subtracting one; it does the same to the default
 * level. ListAsync pairs Parser with its SELECT for LegacyParser to stream. Equality and hashing
 * treat Rules by array identity, not by its contents.
 */
using System.Buffers.Binary;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeSlips.Legacy
{
	internal partial record RateRuleList : LegacyRecord<long>
	{

		public required long? DefaultClientId { get; init; }
		public required long DefaultRateLevel { get; init; }
		public required RateSource DefaultRateSource { get; init; }
		public required ImmutableArray<RateRule> Rules { get; init; }

		/// <summary>
		/// Adds nothing of its own; the debugger display is whatever the base record builds.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{

			return base
				.GetDebuggerDisplayBuilder(Builder);
		}

	}

	internal partial record RateRuleList
	{

		/// <summary>
		/// Reads the rule count as a signed 16-bit little-endian value at block bytes 4–5. A count
		/// of zero or less skips the loop and yields an empty Rules array.
		/// </summary>
		private static RateRuleList Parser(DataReaderParserContext Context)
		{

			byte[] bytes = Context.TryParseBytes("RateBlock");

			const int DATASTART = 0x7;
			const int RULELENGTH = 0x11;

			const int INDEXSTART = 0x1;
			const int INDEXEND = 0x3;

			const int ratesourceoffset = 0x9;
			const int ratelevelOffset = 0xA;

			var rules = new List<RateRule>();

			short numrules = BinaryPrimitives.ReadInt16LittleEndian(bytes.AsSpan()[0x04..0x06]);

			// extract each individual rule record, parse the name, type offset, and rate level

			for (int i = 0; i < numrules; i++)
			{
				// Rule i begins at 7 + 17 × i. For i = 2 that gives 41, so the rule spans bytes 41
				// to 57 and end is 58, which is exclusive.
				int start = DATASTART + (RULELENGTH * i);
				int end = start + RULELENGTH;

				// Copies the rule into its own array, so the offsets below are counted from the
				// rule's first byte.
				var rulebytes = bytes[start..end];

				// The name id is an unsigned 16-bit value at block bytes 1–2, widened to long.
				var nameId = (long)BinaryPrimitives.ReadUInt16LittleEndian(rulebytes[INDEXSTART..INDEXEND]);
				// The byte is cast to RateSource with no check that it names a defined member.
				var ratesource = (RateSource)rulebytes[ratesourceoffset];
				var ratelevel = (int)rulebytes[ratelevelOffset];

				// Stored levels are one-based: a stored 3 becomes level 2, and a stored 0 becomes
				// -1.
				ratelevel = ratelevel - 1;

				var r = new RateRule
				{
					Level = ratelevel,
					NameId = nameId,
					Source = ratesource,
				};

				rules.Add(r);
			}

			// DefaultRateLevel gets the same minus-one shift as the rule levels, and the client id
			// passes through ZeroIsNull. AsImmutableArray wraps the array from ToArray without a
			// second copy, and no other reference to that array is kept.
			return new()
			{
				Id = Context.TryParseRecordId("r_NameID"),
				DefaultClientId = Context.TryParseLong("DfltArBillingRateID").ZeroIsNull(),
				DefaultRateSource = Context.TryParseEnum<RateSource>("DfltBillingRateType"),
				DefaultRateLevel = Context.TryParseLong("DfltBillingRateLevel") - 1,
				Rules = ImmutableCollectionsMarshal.AsImmutableArray(rules.ToArray()),
			};
		}
		/// <summary>
		/// The SELECT supplies the five columns Parser reads, including the RateBlock bytes.
		/// </summary>
		public static IAsyncEnumerable<RateRuleList> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			string sql = """
				SELECT [r_NameID]
					  ,[DfltArBillingRateID]
					  ,[DfltBillingRateLevel]
					  ,[DfltBillingRateType]
					  ,[RateBlock]
				FROM [dbo].[qryNameRoles]
				""";

			return LegacyParser.ListAsync<RateRuleList>(ConnectionString, ConnectionType, Parser, sql, Token);
		}

		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.Append($"{nameof(RateRuleList)} {{ ");
			if (PrintMembers(sb))
				sb.Append(' ');
			sb.Append('}');
			return sb.ToString();
		}

		protected override bool PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder))
				builder.Append($", ");
			builder.Append($"{nameof(DefaultClientId)} = ");
			builder.Append(DefaultClientId.ToString());
			builder.Append($", ");
			builder.Append($"{nameof(DefaultRateLevel)} = ");
			builder.Append(DefaultRateLevel.ToString());
			builder.Append($", ");
			builder.Append($"{nameof(DefaultRateSource)} = ");
			builder.Append(DefaultRateSource.ToString());
			builder.Append($", ");
			builder.Append($"{nameof(Rules)} = ");
			builder.Append(Rules.ToString());
			return true;
		}

		/// <summary>
		/// Rules contributes the hash of its underlying array reference, so two lists parsed from
		/// identical blocks usually hash differently.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				var hashCode = base.GetHashCode();
				hashCode = (hashCode * -1521134295) + EqualityComparer<long?>.Default.GetHashCode(DefaultClientId);
				hashCode = (hashCode * -1521134295) + EqualityComparer<long>.Default.GetHashCode(DefaultRateLevel);
				hashCode = (hashCode * -1521134295) + EqualityComparer<RateSource>.Default.GetHashCode(DefaultRateSource);
				hashCode = (hashCode * -1521134295) + EqualityComparer<ImmutableArray<RateRule>>.Default.GetHashCode(Rules);
				return hashCode;
			}
		}

		/// <summary>
		/// Rules compares by underlying array identity. Separately parsed lists with the same rules
		/// are therefore not equal, while copies made with with share the array and are equal.
		/// </summary>
		public virtual bool Equals(RateRuleList other)
		{
			return (ReferenceEquals(this, other))
				|| (base.Equals(other)
				&& EqualityComparer<long?>.Default.Equals(DefaultClientId, other.DefaultClientId)
				&& EqualityComparer<long>.Default.Equals(DefaultRateLevel, other.DefaultRateLevel)
				&& EqualityComparer<RateSource>.Default.Equals(DefaultRateSource, other.DefaultRateSource)
				&& EqualityComparer<ImmutableArray<RateRule>>.Default.Equals(Rules, other.Rules));
		}

		/// <summary>
		/// Rules keeps the same ImmutableArray, so the copy and the original share one underlying
		/// array.
		/// </summary>
		[SetsRequiredMembers]
		protected RateRuleList(RateRuleList original) : base(original)
		{
			DefaultClientId = original.DefaultClientId;
			DefaultRateLevel = original.DefaultRateLevel;
			DefaultRateSource = original.DefaultRateSource;
			Rules = original.Rules;
		}

		public RateRuleList()
		{
		}

	}

}
