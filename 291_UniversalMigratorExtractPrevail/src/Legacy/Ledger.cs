/*
 * Lists time, fee and cost ledger entries from the PREVAIL.LEDGER query through
 * LegacyParser.ListAsync. Parser maps each data reader row to an immutable Ledger record with
 * matter, invoice and user ids, amounts, duration, attached file names and audit fields.
 * LedgerTypes.Parse turns the entry's type text into a LedgerType.
 */
using System.Collections.Immutable;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy;


internal static class LedgerTypes
{
	/// <summary>
	/// Matching is against invariantly upper-cased input. A null value or any text outside the
	/// three known constants returns LedgerType.Unknown rather than failing.
	/// </summary>
	public static LedgerType Parse(string Input)
		=> Input?.ToUpperInvariant() switch
		{
			PREVAIL_LEDGER.COST_ENTRY => LedgerType.CostEntry,
			PREVAIL_LEDGER.FEE_ENTRY => LedgerType.FeeEntry,
			PREVAIL_LEDGER.TIME_ENTRY => LedgerType.TimeEntry,
			_ => LedgerType.Unknown
		};
}

internal record Ledger : EditableRecord, IEquatable<Ledger>
{
	public required string MatterId { get; init; }
	public required string InvoiceId { get; init; }
	public required string UserId { get; init; }
	public required LedgerType Type { get; init; }
	public required string Category { get; init; }
	public required string Subject { get; init; }
	public required string Description { get; init; }
	public required DateTime Date { get; init; }
	public required TimeSpan Duration { get; init; }
	public required decimal Rate { get; init; }
	public required decimal Total { get; init; }
	public required ImmutableArray<string> Files { get; init; }

	/// <summary>
	/// Adds the ledger type and subject to the base display from EditableRecord.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(Type)
		.Data.Add(Subject);

	/// <summary>
	/// Invoked once per row by LegacyParser.ListAsync. Every column is read through the context's
	/// TryParse helpers.
	/// </summary>
	private static Ledger Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.TryParseId(PREVAIL.LEDGER._ID),
			MatterId = Context.TryParseString(PREVAIL.LEDGER.MATTER_ID),
			InvoiceId = Context.TryParseString(PREVAIL.LEDGER.INVOICE_ID),
			UserId = Context.TryParseString(PREVAIL.LEDGER.USER_ID),
			Type = LedgerTypes.Parse(Context.TryParseString(PREVAIL.ITEMTYPE.TYPE)),
			Category = Context.TryParseString(PREVAIL.LEDGER.CATEGORY),
			Subject = Context.TryParseString(PREVAIL.ITEMTYPE.SUBJECT),
			Description = Context.TryParseString(PREVAIL.LEDGER.DESCRIPTION),
			Date = Context.TryParseDateTime(PREVAIL.LEDGER.DATE_DATETIME, PREVAIL.LEDGER.DATE),
			Duration = Context.TryParseTimeSpan(PREVAIL.LEDGER.DURATION, TimeSpanFormat.ISO_8601),
			Total = Context.TryParseDecimal(PREVAIL.LEDGER.TOTAL),
			Rate = Context.TryParseDecimal(PREVAIL.LEDGER.RATE),
			Files = Context.TryParseString(PREVAIL.LEDGER.FILES).SplitSemicolon(StringSplitOptions.RemoveEmptyEntries).Distinct(StringComparer.InvariantCultureIgnoreCase).ToImmutableArray(),
			Created_At = Context.TryParseCreatedAt(PREVAIL.USER.CREATED_AT),
			Created_By = Context.TryParseCreatedBy(PREVAIL.USER.CREATED_BY),
			Updated_At = Context.TryParseUpdatedAt(PREVAIL.USER.UPDATED_AT),
			Updated_By = Context.TryParseUpdatedBy(PREVAIL.USER.UPDATED_BY)
		};

	public static IAsyncEnumerable<Ledger> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var q = PREVAIL.LEDGER;
		return LegacyParser.ListAsync<Ledger>(ConnectionString, ConnectionType, Parser, q, Token);
	}
}
