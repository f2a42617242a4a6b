/*
 * Reads trust balances per matter from the legacy DEPOSITS_TAKEN table. ListAsync sends a grouping
 * query through LegacyParser, and Parser turns each result row into a MatterTrustBalance.
 */
#pragma warning disable SA1649 // File name should match first type name
namespace UniversalMigrator.Extract.ProLaw.Legacy;

using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <seealso cref="UniversalMigrator.Storage.Legacy.LegacyRecord{String}" />
/// <seealso cref="System.IEquatable{MatterTrustBalance}" />
internal record MatterTrustBalance
	: LegacyRecord<string>
	, IEquatable<MatterTrustBalance>
{
	public required string MatterId
	{
		get;
		init;
	}

	/// <summary>IOLTA-Primary;</summary>
	public required string AccountId
	{
		get;
		init;
	}

	public required decimal Balance
	{
		get;
		init;
	}

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
	{
		// Appends Balance after whatever the base record adds, so the debugger shows the amount
		// beside the Id.
		return base.GetDebuggerDisplayBuilder( Builder ).Data.Add( this.Balance );
	}

	/// <summary>Parsers the specified context.</summary>
	/// <param name="Context">The context.</param>
	/// <returns></returns>
	private static MatterTrustBalance Parser( DataReaderParserContext Context )
	{
		// Id takes DIARY_NUMBER alone, while the query groups on DIARY_NUMBER, CASE_ID and
		// ACCOUNT_ID together.
		return new MatterTrustBalance
		{
			Id = Context.TryParseString( "DIARY_NUMBER" ),
			MatterId = Context.TryParseString( "CASE_ID" ),
			AccountId = Context.TryParseString( "ACCOUNT_ID" ),
			Balance = Context.TryParseDecimal( "DIFFERENCE" ),
		};
	}

	public static IAsyncEnumerable<MatterTrustBalance> ListAsync( string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default )
	{
		// The inner query sums DIFFERENCE per diary number, case and account. It leaves out a row
		// only when NUMBER starts with TM or TY and LOG_SEQUENCE is negative, so a TM row with
		// LOG_SEQUENCE 0 still counts. Example: rows of 100 and -40, plus a TY row of 25 with
		// LOG_SEQUENCE -1, give a balance of 60.
		string commandText = $"""
			SELECT
				DIARY_NUMBER,
				dt.CASE_ID,
				dt.ACCOUNT_ID,
				dt.DIFFERENCE
			FROM
			(
				SELECT
					dt.DIARY_NUMBER,
					dt.CASE_ID,
					dt.ACCOUNT_ID,
					SUM( DIFFERENCE ) AS DIFFERENCE
				FROM [DEPOSITS_TAKEN] dt
				WHERE
					NOT(
						(
							NUMBER LIKE 'TM%'
							OR NUMBER LIKE 'TY%'
						)
						AND dt.[LOG_SEQUENCE] < 0
					)
				GROUP BY
					dt.DIARY_NUMBER,
					dt.CASE_ID,
					dt.ACCOUNT_ID
			) dt;
			""";

		return LegacyParser.ListAsync<MatterTrustBalance>( ConnectionString, ConnectionType, Parser, Query: commandText, Token: Token );
	}
}
