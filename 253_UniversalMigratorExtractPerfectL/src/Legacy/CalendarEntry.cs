/*
 * Reads appointments into calendar entries, joining each one to its task type, client and matter.
 * An entry counts as a task when it has no time of day. Parser combines the Date column with the
 * begin and end times to build the start and end moments, and the start fills both Date_From and
 * Due_At.
 */
namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal record CalendarEntry : LegacyRecord<String>, IHasMatter, IHasClient
{
	public required Boolean IsTask { get; init; }
	public required DateTime Due_At { get; init; }
	public required DateTime Date_From { get; init; }
	public required DateTime Date_Till { get; init; }
	public required String? ClientCode { get; init; }
	public required String? MatterCode { get; init; }
	public required String? LocationCode { get; init; }
	public required String? Created_By { get; init; }
	public required String? Description { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Description)
		;

	private static CalendarEntry Parser(DataReaderParserContext Context)
	{
		var Id = Context.EventId("appid");
		var Date = Context.PerfectLawDateTime("Date", "BeginTime");
		var EndTime = Context.PerfectLawDateTime("Date", "EndTime");
		var IsTask = false;
		// Midnight for both times marks a task. A begin of 00:00 and an end of 00:00 sets IsTask
		// to true, while 09:00 to 10:00 leaves it false.
		if (Date.TimeOfDay == TimeSpan.Zero && EndTime.TimeOfDay == TimeSpan.Zero)
		{
			IsTask = true;
		}
		return new()
		{
			Id = Id,
			IsTask = IsTask,
			ClientCode = Context.ClientCode("ClientCode"),
			MatterCode = Context.MatterCode("MatterSeq"),
			Description = Context.TryParseString("AppDesc", true),
			Date_From = Date,
			Due_At = Date,
			Date_Till = EndTime,
			LocationCode = Context.TryParseString("Location", true),
			Created_By = Context.TryParseString("UserInitials", true)
		};
	}

	public static IAsyncEnumerable<CalendarEntry> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The inner join on Tasks drops appointments whose AppType matches no Code. The outer
		// joins keep appointments without a client or matter, which gives null codes. AppDesc
		// comes from the Tasks description, not from the appointment's own column.
		var QueryText =
		"""
		SELECT	appid,
				AppType,
				AppCode,
				T.Description as AppDesc,
				C.ClientCode,
				M.MatterSeq,
				fileno,
				Description,
				Location,
				Earliest_Date_Time as BeginTime,
				Latest_Date_Time as EndTime,
				Date,
				Google_Repeat,
				id as UserId,
				Initials as UserInitials
		FROM	Appointments A
				INNER JOIN Tasks T ON A.AppType = T.Code
				LEFT OUTER JOIN Clients C on A.accountid = C.accountid
				LEFT OUTER JOIN Matters M on A.accountid = M.accountid
		""";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryText, Token);
	}
}
