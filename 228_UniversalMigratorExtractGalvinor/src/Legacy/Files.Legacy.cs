/*
 * Maps coded chart-of-accounts values from a legacy database into enums and reads
 * chart-of-accounts rows into records. ChartFormats, ChartType2s and ChartTypes upper-case their
 * input, compare it with string-table values in order, and fall back to the Unknown member when
 * none matches. ChartOfAccount.ListAsync hands the string-table query and the private Parser to
 * LegacyParser.ListAsync, and Parser calls the three mappers for the coded columns. Equality,
 * hashing, printing and copying are written out member by member and must change together.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Threading;
using StringTables;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Galvinor.Legacy
{
	internal static class ChartFormats
	{
		/// <summary>
		/// Upper-casing with the invariant culture makes the match ignore case for codes stored in
		/// upper case. Id must not be null, because ToUpperInvariant is called on it. Only one code
		/// maps to Unknown_A, and every other input gives Unknown.
		/// </summary>
		public static ChartFormat Parse(string Id)
		=> Id.ToUpperInvariant() switch
		{
			var x when x == StringTable.zb() => ChartFormat.Unknown_A,
			_ => ChartFormat.Unknown,
		};
	}

	internal static class ChartType2s
	{
		public static ChartType2 Parse(string Id)
		=> Id.ToUpperInvariant()  switch 
		{
			// Arms are tried top to bottom and the first equal code wins. The same table entry
			// agc() also maps to Unknown_R in ChartTypes.
			var x when x == StringTable.age() => ChartType2.Unknown_O,
			var x when x == StringTable.agc() => ChartType2.Unknown_R,
			var x when x == StringTable.agd() => ChartType2.Unknown_T,
			_ => ChartType2.Unknown,
		};
	}

	internal static class ChartTypes
	{
		/// <summary>
		/// Recognises six codes. zb() is shared with ChartFormats and agc() with ChartType2s, and
		/// each maps to the same-lettered member in both enums.
		/// </summary>
		public static ChartType Parse(string Id)
		=> Id.ToUpperInvariant() switch
		{
			var x when x == StringTable.zb() => ChartType.Unknown_A,
			var x when x == StringTable.ahg() => ChartType.Unknown_B,
			var x when x == StringTable.ahh() => ChartType.Unknown_E,
			var x when x == StringTable.ahi() => ChartType.Unknown_I,
			var x when x == StringTable.afj() => ChartType.Unknown_L,
			var x when x == StringTable.agc() => ChartType.Unknown_R,
			_ => ChartType.Unknown,
		};
	}

	/// <summary>
	/// Chart of accounts
	/// </summary>
	internal record ChartOfAccount	: LegacyRecord<string>
	{
		/// <summary>
		/// Returns this exact type, which record equality compares so that a ChartOfAccount is told
		/// apart from other LegacyRecord types.
		/// </summary>
		protected override Type EqualityContract
    	{ get => typeof(ChartOfAccount); }

		public required string NextCheck
		{ get; init; }

		public required ChartFormat Format
		{ get; init; }

		public required ChartType2 Type2
		{ get; init; }

		public required string Error
		{ get; init; }

		public required string AccountNumber
		{ get; init; }

		public required string Subject
		{ get; init; }

		public required ChartType Type
		{ get; init; }

		/// <summary>
		/// Level is the only nullable property here, and it prints as an empty string when unset.
		/// </summary>
		public required long? Level
		{ get; init; }

		public required string Department
		{ get; init; }

		public required Boolean IsHeder
		{ get; init; }

		public required string Alpha
		{ get; init; }

		// meta
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(AccountNumber, Subject);

		// parser
		private static ChartOfAccount Parser(DataReaderParserContext Context)
		{
			// One column read feeds both Id and AccountNumber, so a record's Id always equals its
			// AccountNumber.
			var x = Context.TryParseString(StringTable.ahj(), true);
			return new ChartOfAccount
			{
				Id = x,
				AccountNumber = x,
				Subject = Context.TryParseString(StringTable.ahk(), true),
				NextCheck = Context.TryParseString(StringTable.ahl(), true),
				Format = ChartFormats.Parse(Context.TryParseString(StringTable.ahm(), true)),
				Type2 = ChartType2s.Parse(Context.TryParseString(StringTable.ahn(), true)),
				Type = ChartTypes.Parse(Context.TryParseString(StringTable.zd(), true)),
				Level = Context.TryParseLong(StringTable.aho()),
				Department = Context.TryParseString(StringTable.ahp(), true),
				IsHeder = Context.TryParseBool(StringTable.ahq()),
				Alpha = Context.TryParseString(StringTable.ahr(), true),
				Error = Context.TryParseString(StringTable.ahs(), true)
			};
		}

		/// <summary>
		/// Parser and the query text from the string table are handed over together. The token is
		/// passed through unchanged.
		/// </summary>
		public static IAsyncEnumerable<ChartOfAccount> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			var query = StringTable.aht();
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
		}

		// method
		public override string ToString()
		{
            var builder = new StringBuilder();
            builder.Append(StringTable.ahu());
            builder.Append(StringTable.wv());
            // PrintMembers always returns true here, so the output always ends with a space and a
            // closing brace.
            if (PrintMembers(builder)) { builder.Append(' '); }
            builder.Append('}');
            return builder.ToString();
        }

		/// <inheritdoc/>
		protected override bool PrintMembers(StringBuilder builder)
		{
			// base
			if (base.PrintMembers(builder))
			{
				builder.Append(StringTable.ww());
			}
			// data
			builder.Append(StringTable.ahv()); builder.Append(NextCheck);
			// Members print in declaration order, not in the order Parser reads them, so
			// AccountNumber comes after Error.
			builder.Append(StringTable.ahw()); builder.Append(Format.ToString());
			builder.Append(StringTable.ahx()); builder.Append(Type2.ToString());
			builder.Append(StringTable.ahy()); builder.Append(Error);
			builder.Append(StringTable.ahz()); builder.Append(AccountNumber);
			builder.Append(StringTable.afs()); builder.Append(Subject);
			builder.Append(StringTable.aia()); builder.Append(Type.ToString());
			builder.Append(StringTable.aib()); builder.Append(Level.ToString());
			builder.Append(StringTable.aic()); builder.Append(Department);
			builder.Append(StringTable.aid()); builder.Append(IsHeder.ToString());
			builder.Append(StringTable.aie()); builder.Append(Alpha);
			return true;
		}

		/// <summary>
		/// Combines the base hash and each property hash in declaration order with the same
		/// multiply-and-add step. Equal records get equal hashes only while this list matches the
		/// properties compared in Equals.
		/// </summary>
		public override int GetHashCode()
		=> (((((((((( base.GetHashCode() * -1521134295
			+ EqualityComparer<string>.Default.GetHashCode(NextCheck)) * -1521134295
			+ EqualityComparer<ChartFormat>.Default.GetHashCode(Format)) * -1521134295
			+ EqualityComparer<ChartType2>.Default.GetHashCode(Type2)) * -1521134295
			+ EqualityComparer<string>.Default.GetHashCode(Error)) * -1521134295
			+ EqualityComparer<string>.Default.GetHashCode(AccountNumber)) * -1521134295
			+ EqualityComparer<string>.Default.GetHashCode(Subject)) * -1521134295
			+ EqualityComparer<ChartType>.Default.GetHashCode(Type)) * -1521134295
			+ EqualityComparer<long?>.Default.GetHashCode(Level)) * -1521134295
			+ EqualityComparer<string>.Default.GetHashCode(Department)) * -1521134295
			+ EqualityComparer<Boolean>.Default.GetHashCode(IsHeder)) * -1521134295
			+ EqualityComparer<string>.Default.GetHashCode(Alpha);

		/// <summary>
		/// Compares the base first, then every property with its default comparer, and stops at the
		/// first mismatch.
		/// </summary>
		public virtual Boolean Equals(ChartOfAccount? other)
		=> ReferenceEquals(this, other) || (base.Equals(other)
			&& EqualityComparer<string>.Default.Equals(NextCheck, other.NextCheck)
			&& EqualityComparer<ChartFormat>.Default.Equals(Format, other.Format)
			&& EqualityComparer<ChartType2>.Default.Equals(Type2, other.Type2)
			&& EqualityComparer<string>.Default.Equals(Error, other.Error)
			&& EqualityComparer<string>.Default.Equals(AccountNumber, other.AccountNumber)
			&& EqualityComparer<string>.Default.Equals(Subject, other.Subject)
			&& EqualityComparer<ChartType>.Default.Equals(Type, other.Type)
			&& EqualityComparer<long?>.Default.Equals(Level, other.Level)
			&& EqualityComparer<string>.Default.Equals(Department, other.Department)
			&& EqualityComparer<Boolean>.Default.Equals(IsHeder, other.IsHeder)
			&& EqualityComparer<string>.Default.Equals(Alpha, other.Alpha));

		/// <inheritdoc/>
		[SetsRequiredMembers]
		protected ChartOfAccount(ChartOfAccount original) : base(original)
		{
			// Copies every property after the base copy, for with-expressions.
			// [SetsRequiredMembers] means a property left out here keeps its default instead of
			// being flagged.
			NextCheck = original.NextCheck;
			Format = original.Format;
			Type2 = original.Type2;
			Error = original.Error;
			AccountNumber = original.AccountNumber;
			Subject = original.Subject;
			Type = original.Type;
			Level = original.Level;
			Department = original.Department;
			IsHeder = original.IsHeder;
			Alpha = original.Alpha;
		}

		/// <summary>
		/// Callers must set every required property in an object initializer, as Parser does.
		/// </summary>
		public ChartOfAccount()
		{
		}
	}
}
