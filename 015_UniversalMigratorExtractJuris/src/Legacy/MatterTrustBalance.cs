/*
 * Streams per-matter trust cash balances from the PM00400 table through LegacyParser.ListAsync,
 * using Parser to map each row. The record has no key, and BankAccountId is filled from the
 * CLIENTID column.
 */
#nullable enable
namespace UniversalMigrator.Extract.Juris.Legacy;
using System;
using Storage;
using Storage.Legacy;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// Represents matter trust balance.
/// </summary>
internal record MatterTrustBalance : LegacyRecord {
	/// <summary>
	/// Balance is a Decimal read from CASHBALANCE, which keeps the cents exact where a
	/// floating-point type could round them.
	/// </summary>
	private static MatterTrustBalance Parser(DataReaderParserContext Context) => new MatterTrustBalance {
		MatterId = Context.TryParseLong(SourceLegacyCategories.PM00400.MATTERNUMBER),
		BankAccountId = Context.TryParseString(SourceLegacyCategories.PM00400.CLIENTID, true),
		Balance = Context.TryParseDecimal(SourceLegacyCategories.PM00400.CASHBALANCE),
	};

	/// <summary>
	/// The matter internal id.
	/// </summary>
	public required Int64 MatterId { get; init; }

	/// <summary>
	/// The trust balance.
	/// </summary>
	public required Decimal Balance { get; init; }

	/// <summary>
	/// The bank account id.
	/// </summary>
	public required String BankAccountId { get; init; }
	/// <summary>
	/// Shows MatterId as the key, then the balance after a literal dollar sign (1250.50 becomes
	/// $1250.50), then BankAccountId as the postfix.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Id.Add(MatterId).Data.Add($"${Balance}").Postfix.Add(BankAccountId);
	public static IAsyncEnumerable<MatterTrustBalance> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
		var query = $"SELECT MATTERNUMBER, CLIENTID, CASHBALANCE FROM {SourceLegacyCategories.PM00400}";
		return LegacyParser.ListAsync<MatterTrustBalance>(ConnectionString, ConnectionType, Parser, query, Token);
	}
}
