/*
 * Reads completed time entries from trncomplete into TimeActivityFinal records, and converts
 * transtype codes into TimeActivityFinalKind. ListAsync hands its query and Parser to
 * LegacyParser.ListAsync and passes Token straight through. The result is an async sequence that
 * the caller enumerates. Parser reads only some of the selected columns and looks each one up by
 * name.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Liberate.Legacy;

/// <summary>
/// A completed time entry, read by the same query as a draft; its Id and TransactionId both come
/// from transactid.
/// </summary>
internal record TimeActivityFinal : LegacyRecord<long>
{
	public required long TransactionId { get; init; }
	public required string? ClientCode { get; init; }
	public required long? ClientMatterAccountingId { get; init; }
	public TimeActivityFinalKind Kind { get; init; }
	public required DateTime? Date { get; init; }
	public required TimeSpan Duration { get; init; }
	public required decimal Rate { get; init; }
	public required decimal Total { get; init; }
	public required long FeeEarnerId { get; init; }
	public required long? ActivityCodeId { get; init; }
	public required string? Description { get; init; }
	/// <summary>
	/// The debugger text shows the description, followed by a duration@rate=£total postfix such as
	/// 00:45:00@200=£150.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(@Builder)
			.Data.Add(Description)
			.Postfix.Add($"{Duration}@{Rate}=£{Total}");
	/// <summary>
	/// Unlike TimeActivityDraft's Parser, this one does not read matcode, even though the query
	/// selects it. unitsprtime is read into Duration with the Minutes format.
	/// </summary>
	static TimeActivityFinal Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.TryParseLong("transactid"),
			TransactionId = Context.TryParseLong("transactid"),
			ClientCode = Context.TryParseString("clientcode"),
			ClientMatterAccountingId = Context.TryParseLong("clientmatteracctid"),
			Kind = TimeActivityFinalKinds.Parse(Context.TryParseLong("transtype")),
			Date = Context.TryParseDateTime("transdate"),
			Duration = Context.TryParseTimeSpan("unitsprtime", TimeSpanFormat.Minutes),
			Rate = Context.TryParseDecimal("uchargeout"),
			Total = Context.TryParseDecimal("uchargeval"),
			FeeEarnerId = Context.TryParseLong("feeearnerid"),
			ActivityCodeId = Context.TryParseLong("activityid"),
			Description = Context.TryParseString("description"),
		};
	}
	public static IAsyncEnumerable<TimeActivityFinal> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The select list is the same as the draft query, column for column. memo is aliased to
		// description to match the name Parser reads, and readuncommitted keeps the read from
		// waiting on locks held by writers.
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

internal static class TimeActivityFinalKinds
{
	public static TimeActivityFinalKind Parse(long? Input)
	{
		// Only 1 and 31 have named kinds. Every other value, including null, becomes Unknown
		// rather than raising an error.
		var Output = Input switch
		{
			1 => TimeActivityFinalKind.Unknown1,
			31 => TimeActivityFinalKind.Unknown31,
			_ => TimeActivityFinalKind.Unknown
		};
		return Output;
	}
}
