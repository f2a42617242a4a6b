/*
 * Reads time-entry rows from the legacy database into immutable ActivityTime records. ListAsync
 * passes the connection details, Parser and the ActivityTime_Query text to LegacyParser.ListAsync.
 * Parser maps the named columns of one row onto a new record. The column and query names come from
 * Sources, which is imported statically so they appear as bare identifiers.
 */
using static UniversalMigrator.Extract.ValmeTia.Legacy.Sources;

namespace UniversalMigrator.Extract.ValmeTia.Legacy;

/// <summary>
/// One time entry on a matter: who worked, when, how long, the fixed total and its template.
/// </summary>
internal record ActivityTime : LegacyRecord<string>
{
	public required string Subject { get; init; }
	public required DateTime? ActivityDate { get; init; }
	public required TimeSpan Duration { get; init; }
	public required decimal TotalOverride { get; init; }
	public required string MatterId { get; init; }
	public required string ActivityTimeTemplateId { get; init; }
	public required string UserId { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Adds Subject to the data collected by the base class's display builder, so the debugger
		// view shows the entry's subject.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject);
	}

	static ActivityTime Parser(DataReaderParserContext Context)
	{
		// Duration is read as a number of minutes, so 90 becomes 1 hour 30 minutes and 7.5 becomes
		// 7 minutes 30 seconds. A NaN or out-of-range value makes TimeSpan.FromMinutes throw.
		return (new ActivityTime {
			Id = Context.TryParseString(ActivityTime_Id),
			Subject = Context.TryParseString(ActivityTime_Subject),
			ActivityDate = Context.TryParseDateTime(ActivityTime_ActivityDate),
			Duration = TimeSpan.FromMinutes(Context.TryParseDouble(ActivityTime_Duration)),
			TotalOverride = Context.TryParseDecimal(ActivityTime_TotalOverride),
			MatterId = Context.TryParseString(ActivityTime_MatterId),
			ActivityTimeTemplateId = Context.TryParseString(ActivityTime_ActivityTimeTemplateId),
			UserId = Context.TryParseString(ActivityTime_UserId)
		});
	}

	public static IAsyncEnumerable<ActivityTime> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		// The connection string and type pass through unchanged. Token defaults to none, so
		// callers may leave it out.
		return (LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, ActivityTime_Query, Token));
	}
}
