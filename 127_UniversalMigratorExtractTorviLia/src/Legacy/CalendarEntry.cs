using C = UniversalMigrator.Extract.TorviLia.Legacy.TorviLiaQueries.Columns;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

/// <summary>
/// One diary entry: its day (all day, or from a time of that day), the matter it is about and the
/// login of the user whose diary holds it.
/// </summary>
internal record CalendarEntry : LegacyRecord<string>
{
	public required bool IsAllDay { get; init; }
	public required DateTimeOffset? Date_From_1 { get; init; }
	public required (string ClientId, string MatterId, string Matter_Id) MatterId { get; init; }
	public required string? UserName { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(Date_From_1);

	/// <summary>
	/// The day is a number (yyyyMMdd) and the time a count of minutes after midnight; an entry with
	/// no time is an all-day entry.
	/// </summary>
	private static CalendarEntry Parser(DataReaderParserContext Context)
	{
		var Day = Context.ParseDateInt(C.Date_From);
		var Minutes = Context.TryParseString(C.Time_From, TrimResult: true).IsNotBlank() ? Context.TryParseLong(C.Time_From) : (long?)null;

		DateTimeOffset? From = Day is { } D
			? new DateTimeOffset(D.ToDateTime(TimeOnly.MinValue), TimeSpan.Zero).AddMinutes(Minutes ?? 0)
			: null;

		return new()
		{
			Id = Context.TryParseString(C.Id, TrimResult: true)!,
			IsAllDay = Context.TryParseBoolYN(C.IsAllDay) || Minutes is null,
			Date_From_1 = From,
			MatterId = Context.ParseMatterId(C.ClientId, C.MatterId, C.Matter_Id),
			UserName = Context.TryParseString(C.User_Name, TrimResult: true),
		};
	}

	public static IAsyncEnumerable<CalendarEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, TorviLiaQueries.CalendarEntry_ListAsync, Token);
}
