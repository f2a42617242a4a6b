/*
 * Reads time entries from trncomplete into TimeActivityDraft records, and maps numeric status
 * codes onto TimeActivityDraftStatus. ListAsync passes its query and Parser to
 * LegacyParser.ListAsync. Parser reads only some of the selected columns and looks each one up by
 * name, so renaming a selected column or dropping its alias changes what Parser finds.
 * TimeActivityDraftStatuses.Parse is called by the staging record, which takes its status from
 * trnstage rather than from this query.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Liberate.Legacy;

internal record TimeActivityDraft : LegacyRecord<long>
{
	public required long TransactionId { get; init; }
	public required string? ClientCode { get; init; }
	public required string? MatterCode { get; init; }
	public required long? ClientMatterAccountingId { get; init; }
	public TimeActivityDraftKind Kind { get; init; }
	public required DateTime? Date { get; init; }
	public required TimeSpan Duration { get; init; }
	public required decimal Rate { get; init; }
	public required decimal Total { get; init; }
	public required long FeeEarnerId { get; init; }
	public required long? ActivityCodeId { get; init; }
	public required string? Description { get; init; }
	/// <summary>
	/// The postfix has the form duration@rate=£total; for example, Duration 01:30:00, Rate 150 and
	/// Total 225 give 01:30:00@150=£225.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(@Builder)
			.Data.Add(Description)
			.Postfix.Add($"{Duration}@{Rate}=£{Total}");
	/// <summary>
	/// Id and TransactionId are both read from transactid. matcode is read with ParseString, while
	/// every other column here goes through a TryParse call.
	/// </summary>
	static TimeActivityDraft Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.TryParseLong("transactid"),
			TransactionId = Context.TryParseLong("transactid"),
			ClientCode = Context.TryParseString("clientcode"),
			MatterCode = Context.ParseString("matcode"),
			ClientMatterAccountingId = Context.TryParseLong("clientmatteracctid"),
			Kind = TimeActivityDraftKinds.Parse(Context.TryParseLong("transtype")),
			Date = Context.TryParseDateTime("transdate"),
			Duration = Context.TryParseTimeSpan("unitsprtime", TimeSpanFormat.Minutes),
			Rate = Context.TryParseDecimal("uchargeout"),
			Total = Context.TryParseDecimal("uchargeval"),
			FeeEarnerId = Context.TryParseLong("feeearnerid"),
			ActivityCodeId = Context.TryParseLong("activityid"),
			Description = Context.TryParseString("description"),
		};
	}
	public static IAsyncEnumerable<TimeActivityDraft> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// memo is aliased to description because that is the name Parser reads. The
		// readuncommitted hint lets the read go ahead without waiting on writers' locks, so rows
		// that are still being written can appear.
		const string SQL = @"
select  transactid
        , transtype
        , clientcode
        , matcode
        , loggedby
        , feeearnerid
        , fileref
        , aecode1
        , aecode2
        , aecode3
        , aecode1description
        , aecode2description
        , aecode3description
        , memo as description
        , [comment]
        , clientmatteracctid
        , total
        , transdate
        , status
        , holdtype
        , activityid
        , paymentday
        , revisedivunits
        , billed
        , billid
        , uchargeout
        , chargeableunits
        , currencycode
        , notchargeable
        , unitsprtime
        , uchargeval
        , preborrowed
        , codetext124
from    trncomplete with (readuncommitted)
";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}

internal static class TimeActivityDraftStatuses
{
	public static TimeActivityDraftStatus Parse(long? Input)
	{
		// Codes 1, 2 and 3 map to Holding, Posted and Deleted. Any other value, including null,
		// falls to Unknown, so an unexpected code is never rejected.
		var Output = Input switch
		{
			1 => TimeActivityDraftStatus.Holding,
			2 => TimeActivityDraftStatus.Posted,
			3 => TimeActivityDraftStatus.Deleted,
			_ => TimeActivityDraftStatus.Unknown
		};
		return Output;
	}
}
