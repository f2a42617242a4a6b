/*
 * Defines a name row from the legacy qryAllNames query, carrying its type, two nicknames, full
 * name, classification, flags and document path. Parser turns one data-reader row into a Name
 * through the context's typed TryParse calls. ListAsync pairs that parser with its SELECT and
 * returns LegacyParser's async stream of records. NameExtensions reads these records to supply
 * activity and user text. The text, hashing, equality and copy members are spelled out in full, so
 * a new property has to be added to PrintMembers, GetHashCode, Equals and the copy constructor
 * alike.
 */
using System.Runtime.CompilerServices;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeSlips.Legacy
{
	internal partial record Name : LegacyRecord<long>
	{

		public required NameType NameType { get; init; }
		public required string Nickname1 { get; init; }
		public required string Nickname2 { get; init; }
		public required string FullName { get; init; }
		public required long Classification { get; init; }
		public required long Flags { get; init; }
		public required string DocPath { get; init; }

		/// <summary>
		/// On top of the base display, adds NameType as the type part, FullName as the data part
		/// and both nicknames together as the postfix.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{

			return base
				.GetDebuggerDisplayBuilder(Builder)
				.Type.Add(NameType)
				.Data.Add(FullName)
				.Postfix.Add([Nickname1, Nickname2]);
		}

	}

	internal partial record Name
	{

		/// <summary>
		/// Classification and Flags go through their own TryParse helpers rather than a plain long
		/// parse. The four string columns are all read with coalesce: true.
		/// </summary>
		private static Name Parser(DataReaderParserContext Context)
		{

			return new()
			{
				Id = Context.TryParseRecordId("r_NameID"),
				NameType = Context.TryParseEnum<NameType>("NType"),
				Nickname1 = Context.TryParseString("Nick1", coalesce: true),
				Nickname2 = Context.TryParseString("Nick2", coalesce: true),
				FullName = Context.TryParseString("FullName", coalesce: true),
				Classification = Context.TryParseClassification("Class"),
				Flags = Context.TryParseFlags("NFlags"),
				DocPath = Context.TryParseString("Docs", coalesce: true),
			};
		}

		/// <summary>
		/// The SELECT lists exactly the eight columns that Parser reads, from r_NameID through
		/// Docs; renaming one on either side breaks the other.
		/// </summary>
		public static IAsyncEnumerable<Name> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			string sql = """
				SELECT [r_NameID],
					   [NType],
					   [Nick1],
					   [Nick2],
					   [FullName],
					   [Class],
					   [NFlags],
					   [Docs]
				FROM [dbo].[qryAllNames]
				""";

			return LegacyParser.ListAsync<Name>(ConnectionString, ConnectionType, Parser, sql, Token);
		}

		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.Append($"{nameof(Name)} {{ ");
			if (PrintMembers(sb))
				sb.Append(' ');
			sb.Append('}');
			return sb.ToString();
		}

		/// <summary>
		/// Writes the seven properties in declaration order, after any base members. Strings are
		/// appended as they are, so StringBuilder would write nothing for a null value.
		/// </summary>
		protected override bool PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder))
				builder.Append($", ");
			builder.Append($"{nameof(NameType)} = ");
			builder.Append(NameType.ToString());
			builder.Append($", ");
			builder.Append($"{nameof(Nickname1)} = ");
			builder.Append(Nickname1);
			builder.Append($", ");
			builder.Append($"{nameof(Nickname2)} = ");
			builder.Append(Nickname2);
			builder.Append($", ");
			builder.Append($"{nameof(FullName)} = ");
			builder.Append(FullName);
			builder.Append($", ");
			builder.Append($"{nameof(Classification)} = ");
			builder.Append(Classification.ToString());
			builder.Append($", ");
			builder.Append($"{nameof(Flags)} = ");
			builder.Append(Flags.ToString());
			builder.Append($", ");
			builder.Append($"{nameof(DocPath)} = ");
			builder.Append(DocPath);
			return true;
		}

		/// <summary>
		/// Uses the same multiply-and-add scheme as the other legacy records. The long fields hash
		/// by value and the strings by their contents, covering the same seven properties as
		/// Equals.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked 
			{
				var hashCode = base.GetHashCode();
				hashCode = (hashCode * -1521134295) + EqualityComparer<NameType>.Default.GetHashCode(NameType);
				hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Nickname1);
				hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Nickname2);
				hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(FullName);
				hashCode = (hashCode * -1521134295) + EqualityComparer<long>.Default.GetHashCode(Classification);
				hashCode = (hashCode * -1521134295) + EqualityComparer<long>.Default.GetHashCode(Flags);
				hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(DocPath);
				return hashCode;
			}
		}

		/// <summary>
		/// Two names are equal only if the base part and all seven properties match. The nickname,
		/// full-name and path comparisons are ordinal and case-sensitive.
		/// </summary>
		public virtual bool Equals(Name other)
		{
			return (ReferenceEquals(this, other))
				|| (base.Equals(other)
				&& EqualityComparer<NameType>.Default.Equals(NameType, other.NameType)
				&& EqualityComparer<string>.Default.Equals(Nickname1, other.Nickname1)
				&& EqualityComparer<string>.Default.Equals(Nickname2, other.Nickname2)
				&& EqualityComparer<string>.Default.Equals(FullName, other.FullName)
				&& EqualityComparer<long>.Default.Equals(Classification, other.Classification)
				&& EqualityComparer<long>.Default.Equals(Flags, other.Flags)
				&& EqualityComparer<string>.Default.Equals(DocPath, other.DocPath));
		}

		/// <summary>
		/// Supports with expressions by copying each property. The strings are shared references,
		/// which immutable strings allow.
		/// </summary>
		[SetsRequiredMembers]
		protected Name(Name original) : base(original)
		{
			NameType = original.NameType;
			Nickname1 = original.Nickname1;
			Nickname2 = original.Nickname2;
			FullName = original.FullName;
			Classification = original.Classification;
			Flags = original.Flags;
			DocPath = original.DocPath;
		}

		public Name()
		{
		}

	}

}
