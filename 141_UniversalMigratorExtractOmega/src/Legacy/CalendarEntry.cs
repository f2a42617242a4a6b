/*
 * Reads the rows of tbl_calendar into immutable CalendarEntry records and returns them as an async
 * stream. ListAsync passes the query and the static Parser to LegacyParser.ListAsync, which uses
 * Parser to turn rows into records through a DataReaderParserContext. Parser joins the DueDate and
 * DueTime columns into a single Date value, and it sets IsAllDay from whether a time was given.
 */
namespace UniversalMigrator.Extract.Omega.Legacy;

internal record CalendarEntry : LegacyRecord<string>
{
    public required long? MatterId { get; init; }
    public required string Description { get; init; }
    public required string CategoryId { get; init; }
    public required string CourtId { get; init; }
    public required string DepartmentId { get; init; }
    public required ImmutableArray<string> Notified_Attorneys { get; init; }
    public required string StatusCode { get; init; }
    public required DateTime? Date { get; init; }
    public required DateOnly? Created_At { get; init; }
    public required DateOnly? Date_Completed { get; init; }
    public required DateOnly? Date_Reminder { get; init; }
    public required string Created_By { get; init; }
    public required DateOnly? Updated_At { get; init; }
    public required string Updated_By { get; init; }
    public required bool IsAllDay { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Description);
    }

    static CalendarEntry Parser(DataReaderParserContext Context)
    {
        var hoursRaw = Context.TryParseString("DueTime");

        // When DueTime is empty, hours stays at zero and Date keeps the DueDate value as it is. A
        // value such as "14:30" becomes 14:30:00 and is added to the date. Text that
        // TimeOnly.Parse cannot read throws an exception; it is not skipped.
        TimeSpan hours = hoursRaw.IsNotNullOrEmpty() ? TimeOnly.Parse(hoursRaw).ToTimeSpan() : default;

        // RemoveEmptyEntries drops empty segments, so blank entries never reach
        // Notified_Attorneys.
        var attorneys = Context.TryParseString("Attorneys").SplitComma(StringSplitOptions.RemoveEmptyEntries).ToImmutableArray();

        return new CalendarEntry
        {
            Id = Context.TryParseString("CalendarID"),
            IsAllDay = hoursRaw.IsNullOrEmpty(),
            Date = Context.TryParseDateTime("DueDate").OldIsNull() + hours,
            Description = Context.TryParseString("Description"),
            CategoryId = Context.TryParseString("CategoryID"),
            MatterId = Context.TryParseLong("MatterID"),
            Date_Completed = Context.TryParseDateOnly("DateCompleted").OldIsNull(),
            Date_Reminder = Context.TryParseDateOnly("ReminderDate").OldIsNull(),
            DepartmentId = Context.TryParseString("DepartmentID"),
            StatusCode = Context.TryParseString("StatusCode"),
            Notified_Attorneys = attorneys,
            CourtId = Context.TryParseString("CourtID"),
            Created_At = Context.TryParseDateOnly("CreatedOn").OldIsNull(),
            Created_By = Context.TryParseString("CreatedBy"),
            Updated_At = Context.TryParseDateOnly("ModifiedOn").OldIsNull(),
            Updated_By = Context.TryParseString("ModifiedBy")
        };
    }

    public static IAsyncEnumerable<CalendarEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // SELECT * returns every column, but Parser reads only the columns it names.
        const string Query = "SELECT * FROM [dbo].[tbl_calendar]";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
