/*
 * Loads calendar task rows into CalendarEntry records, adding subject, location, an all-day flag,
 * linked ids and a from/till date range to the audit fields from LegacyBase. ListAsync runs a
 * filtered SELECT through LegacyParser.ListAsync with the private Parser, which reads columns by
 * name through V and the context helpers.
 */
namespace UniversalMigrator.Extract.TeamConnect.Legacy;

internal record CalendarEntry : LegacyBase
{
    public required String? Location { get; init; }
    public required String? Subject { get; init; }
    public required Boolean IsAllDay { get; init; }
    public required Int64? Category_Id { get; init; }
    public required Int64? Project_Id { get; init; }
    public required Int64? Note_Id { get; init; }
    public required Int64? VersionId { get; init; }
    public required Int64? ApprovalStatus_Id { get; init; }
    public required Int64? DocumentFolder_Id { get; init; }
    public required Int64? Forum_Id { get; init; }
    public required Int64? Milestone_Id { get; init; }
    public required Int64? DocumentSourceLocation_Id { get; init; }
    public required DateTime? Date_From { get; init; }
    public required DateTime? Date_Till { get; init; }

    /// <summary>
    /// The debugger display shows Subject as data and the from and till dates as a postfix range.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject).Postfix.AddRange(Date_From, Date_Till);

    private static CalendarEntry Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(),
        Category_Id = Context.Category_Id(),
        Project_Id = Context.Project_Id(),
        Note_Id = Context.Note_Id(),
        Location = Context.TryParseString(V("Location")),
        Subject = Context.TryParseString(V("Subject")),
        IsAllDay = Context.TryParseBool(V("IsAllDay")),
        Date_From = Context.TryParseDateTime(V("date_time_from")).OldIsNull(),
        Date_Till = Context.TryParseDateTime(V("date_time_till")).OldIsNull(),
        VersionId = Context.VersionId(),
        ApprovalStatus_Id = Context.ApprovalStatus_Id(),
        DocumentFolder_Id = Context.DocumentFolder_Id(),
        Forum_Id = Context.TryParseLong(V("forum_id")),
        Milestone_Id = Context.TryParseLong(V("milestone_id")),
        DocumentSourceLocation_Id = Context.TryParseLong(V("document_source_location_id")),
        Created_At = Context.Created_At(),
        Created_By_Id = Context.Created_By_Id(),
        Created_OnBehalfOf_Id = Context.Created_OnBehalfOf_Id(),
        Updated_At = Context.Updated_At(),
        Updated_By_Id = Context.Created_By_Id(),
    };

    /// <summary>
    /// The WHERE clause keeps only rows whose from and till dates are both after 1900-01-01. A row
    /// starting on 1899-12-31 is left out, and so is a row with either date NULL, because a
    /// comparison with NULL is not true in SQL.
    /// </summary>
    public static IAsyncEnumerable<CalendarEntry> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, /*lang=sql*/"SELECT * FROM tasks_calendar WHERE date_time_till > '1900-01-01' AND date_time_from > '1900-01-01'", Token);
}
