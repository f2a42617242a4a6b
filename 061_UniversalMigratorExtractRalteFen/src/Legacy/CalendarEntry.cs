/*
 * Reads rows of the RalteFen CalendarEntry table into CalendarEntry records, following the same
 * pattern: ListAsync passes a fixed query and Parser to LegacyParser.ListAsync. Parser maps
 * renamed columns onto properties: CalendarEntryId goes to Id, EntryFolderId to FolderId and
 * EntryLocation to Location. It reads IsAllDay as a Y/N flag and sends both dates through
 * OldIsNull. The aliases in the query must stay in step with the names Parser reads.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;

namespace UniversalMigrator.Extract.RalteFen.Legacy;

/// <summary>
/// [RalteFen.CalendarEntry]
/// </summary>
internal record CalendarEntry : LegacyBase
{
    public required string CalendarEntryCategoryID { get; init; }

    public required string ProjectId { get; init; }
    public required string FolderId { get; init; }
    public required string Subject { get; init; }
    public required string Description { get; init; }
    public required string Location { get; init; }
    /// <summary>
    /// Nullable because Parser sets both dates from OldIsNull applied to the parsed value.
    /// </summary>
    public required DateTime? Date_From { get; init; }
    public required DateTime? Date_Till { get; init; }
    public required bool IsAllDay { get; init; }
    /// <summary>
    /// Creator and updater are kept as the raw trimmed values of Created_By and Updated_By, not
    /// resolved to user names the way Address does.
    /// </summary>
    public required string Created_ById { get; init; }
    public required string Updated_ById { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Shows Subject as the data part, followed by the folder and project ids as postfix
        // entries.
        return base.GetDebuggerDisplayBuilder(Builder: Builder)
            .Data.Add(value: Subject)
            .Postfix.AddExpression(value: FolderId, name: "FolderId")
            .Postfix.AddExpression(value: ProjectId, name: "ProjectId");
    }

    /// <summary>
    /// Each name here must match a column or alias in the ListAsync query. For example, FolderId
    /// reads "EntryFolderId" and Id reads the aliased "CalendarEntryId".
    /// </summary>
    private static CalendarEntry Parser(DataReaderParserContext Context)
    {
        var result = new CalendarEntry
        {
            Id = Context.TryParseString(name: "CalendarEntryId", trim: true),
            CalendarEntryCategoryID = Context.TryParseString(name: "CalendarEntryCategoryID", trim: true),
            ProjectId = Context.TryParseString(name: "ProjectId", trim: true),
            FolderId = Context.TryParseString(name: "EntryFolderId", trim: true),
            Subject = Context.TryParseString(name: "Subject", trim: true),
            Description = Context.TryParseString(name: "Description", trim: true),
            Location = Context.TryParseString(name: "EntryLocation", trim: true),
            IsAllDay = Context.TryParseBoolYN(Name: "IsAllDay"),
            Date_From = Context.TryParseDateTime(Name: "Date_From").OldIsNull(),
            Date_Till = Context.TryParseDateTime(Name: "Date_Till").OldIsNull(),
            Created_ById = Context.TryParseString(name: "Created_By", trim: true),
            Updated_ById = Context.TryParseString(name: "Updated_By", trim: true),
            Updated_At = Context.UpdatedAt(Name: "Updated_At")
        };
        return result;
    }

    public static IAsyncEnumerable<CalendarEntry> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // CalendarEntryID is aliased so that Parser can read it as "CalendarEntryId".
        const string query =
            """
            SELECT [CalendarEntryID] AS [CalendarEntryId]       -- NOT rowid!
                 , [CalendarEntryCategoryID]
                 , [ProjectId]
                 , [EntryFolderId]
                 , [Subject]
                 , [Description]
                 , [EntryLocation]
                 , [IsAllDay]
                 , [Date_From]
                 , [Date_Till]
                 , [Created_By]
                 , [Updated_By]
                 , [Updated_At]
            FROM [RalteFen].[CalendarEntry]
            """;
        return LegacyParser.ListAsync(ConnectionString: ConnectionString, ConnectionType: ConnectionType,
            Parser: Parser, Query: query, Token: Token);
    }
}
