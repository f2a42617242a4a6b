/*
 * Defines a trust balance row read from the legacy qchgMatt_TrBal query. Parser maps one
 * data-reader row onto the record. ListAsync hands that parser and its SQL to
 * LegacyParser.ListAsync, which returns the records as an async stream. The record's text,
 * hashing, equality and copy members are written out in full below, so each of them must name all
 * four properties; a property left out of Equals, for example, would be ignored when comparing.
 */
using System.Runtime.CompilerServices;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeSlips.Legacy
{
	internal partial record MatterTrustBalance : LegacyRecord<long>
	{

		public required long MatterId { get; init; }
		public required long BookId { get; init; }
		public required string AccountName { get; init; }
		public required decimal Balance { get; init; }

		/// <summary>
		/// Adds "AccountName : Balance" to the Data part of the display that the base record has
		/// already built.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{

			return base
				.GetDebuggerDisplayBuilder(Builder)
				.Data.Add($"{AccountName} : {Balance}");
		}

	}

	internal partial record MatterTrustBalance
	{

		/// <summary>
		/// Id and MatterId are both read from the r_MatID column, so for every parsed row the two
		/// hold the same value.
		/// </summary>
		private static MatterTrustBalance Parser(DataReaderParserContext Context)
		{
			return new()
			{
				Id = Context.TryParseRecordId("r_MatID"),
				MatterId = Context.TryParseRecordId("r_MatID"),
				BookId = Context.TryParseRecordId("TrBkID"),
				AccountName = Context.TryParseString("Account", coalesce: true),
				Balance = Context.TryParseDecimal("Balance"),
			};
		}

		/// <summary>
		/// Every column name that Parser reads must appear in this SELECT; the column list is what
		/// ties the two methods together.
		/// </summary>
		public static IAsyncEnumerable<MatterTrustBalance> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			string sql = """
				SELECT [r_MatID]
				      ,[r_MatID]
				      ,[TrBkID]
				      ,[Account]
				      ,[Balance]
				FROM [dbo].[qchgMatt_TrBal]
				""";

			return LegacyParser.ListAsync<MatterTrustBalance>(ConnectionString, ConnectionType, Parser, sql, Token);
		}

		/// <summary>
		/// Produces "MatterTrustBalance { members }". PrintMembers here always returns true, so a
		/// space always comes before the closing brace.
		/// </summary>
		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.Append($"{nameof(MatterTrustBalance)} {{ ");
			if (PrintMembers(sb))
				sb.Append(' ');
			sb.Append('}');
			return sb.ToString();
		}

		/// <summary>
		/// Base members print first. If the base reports that it wrote something, a comma separates
		/// its output from MatterId. Returning true tells ToString that members were written.
		/// </summary>
		protected override bool PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder))
				builder.Append($", ");
			builder.Append($"{nameof(MatterId)} = ");
			builder.Append(MatterId.ToString());
			builder.Append($", ");
			builder.Append($"{nameof(BookId)} = ");
			builder.Append(BookId.ToString());
			builder.Append($", ");
			builder.Append($"{nameof(AccountName)} = ");
			builder.Append(AccountName);
			builder.Append($", ");
			builder.Append($"{nameof(Balance)} = ");
			builder.Append(Balance.ToString());
			return true;
		}

		/// <summary>
		/// Folds the base hash together with each property in turn by multiply-and-add. The
		/// unchecked block lets the int wrap on overflow instead of throwing. It covers the same
		/// properties that Equals compares, so equal records hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked 
			{
				var hashCode = base.GetHashCode();
				hashCode = (hashCode * -1521134295) + EqualityComparer<long>.Default.GetHashCode(MatterId);
				hashCode = (hashCode * -1521134295) + EqualityComparer<long>.Default.GetHashCode(BookId);
				hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(AccountName);
				hashCode = (hashCode * -1521134295) + EqualityComparer<decimal>.Default.GetHashCode(Balance);
				return hashCode;
			}
		}

		/// <summary>
		/// ReferenceEquals catches the same instance. Otherwise the base part and all four
		/// properties must match, with AccountName compared by ordinal string equality.
		/// </summary>
		public virtual bool Equals(MatterTrustBalance other)
		{
			return (ReferenceEquals(this, other))
				|| (base.Equals(other)
				&& EqualityComparer<long>.Default.Equals(MatterId, other.MatterId)
				&& EqualityComparer<long>.Default.Equals(BookId, other.BookId)
				&& EqualityComparer<string>.Default.Equals(AccountName, other.AccountName)
				&& EqualityComparer<decimal>.Default.Equals(Balance, other.Balance));
		}

		/// <summary>
		/// Copy constructor used by with expressions. SetsRequiredMembers lets it be called without
		/// an initializer, because it assigns each required property itself.
		/// </summary>
		[SetsRequiredMembers]
		protected MatterTrustBalance(MatterTrustBalance original) : base(original)
		{
			MatterId = original.MatterId;
			BookId = original.BookId;
			AccountName = original.AccountName;
			Balance = original.Balance;
		}

		public MatterTrustBalance()
		{
		}

	}

}
