using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

/// <summary>First we have the master trust record, base here:  <a href="https://tortoisekb.clio.com/TortoiseSP/Documentation/Data_Tables/08000_Bank_and_Trust_Accounts/02200_Bank_and_Trust_Account_Transactions/Bank_and_Trust_Account_Transaction_(T8TRNSAC">Bank and Trust Account Transaction (T8TRNSAC</a>).   This is a fairly simple 6 field table.</summary>
internal record TrustTransaction : LegacyRecord<long>
{
	/// <summary>TrnsDate		The date of the entry.	4094</summary>
	public required DateOnly? Date { get; init; }

	/// <summary>TrnsRef		A reference field. Sometimes this may contain the check or deposit slip number.</summary>
	public required string ReferenceCode { get; init; }

	/// <summary>TrnsRem		Information about the entry.	13024</summary>
	public required string Description { get; init; }

	/// <summary>TrnsAmountCheque		The amount of money deposited or withdrawn.	12</summary>
	public required decimal? CheckAmount { get; init; }

	/// <summary>TrnsAmountApplied       The amount of the check   applied to a matter</summary>
	public required decimal? AppliedAmount { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
		           .Data.Add(ReferenceCode, Description, $"{CheckAmount}")
		           ;
	}

	/// <summary>
	/// TrnsNum alone is the key. Amounts stay nullable, so a missing value stays distinct from a
	/// zero amount.
	/// </summary>
	private static TrustTransaction Parser(DataReaderParserContext Context)
	{
		TrustTransaction Result = new()
		{
			Id = Context.TryParseLong("TrnsNum"),
			Date = Context.ParseDateInt("TrnsDate"),
			ReferenceCode = Context.TryParseString("TrnsRef", Required: true) ?? "",
			Description = Context.TryParseString("TrnsRem", Required: true) ?? "",
			CheckAmount = Context.TryParseDecimal("TrnsAmountCheque"),
			AppliedAmount = Context.TryParseDecimal("TrnsAmountApplied"),
		};
		return Result;
	}

	/// <summary>
	/// Closing brackets in the schema name are doubled so the bracket-quoted identifier stays
	/// intact. No ORDER BY is given, so rows arrive in whatever order the database returns them.
	/// </summary>
	public static IAsyncEnumerable<TrustTransaction> ListAsync(
		string ConnectionString, DatabaseConnectionType ConnectionType,
		string Schema, CancellationToken Token = default)
		=> LegacyParser.ListAsync<TrustTransaction>(ConnectionString, ConnectionType, Parser,
			$"""
			 SELECT 
				[TrnsNum]
				, [TrnsDate]
				, [TrnsRef]
				, [TrnsRem]
				, [TrnsAmountCheque]
				, [TrnsAmountApplied]
			FROM [{Schema.Replace("]", "]]")}].[TrstTrns]
			""", Token: Token);
}
