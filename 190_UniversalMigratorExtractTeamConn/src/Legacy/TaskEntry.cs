/*
 * Maps rows of the DBT_Tasks table into immutable TaskEntry records. ListAsync hands its SQL and
 * the private Parser to LegacyParser.ListAsync, and Parser builds one record from each row
 * context. Each record holds the task fields plus the created and updated audit fields inherited
 * from LegacyBase, and GetDebuggerDisplayBuilder adds a few of them to the base debugger text.
 */
namespace UniversalMigrator.Extract.TeamConnect.Legacy;

using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;

/// <summary>
/// Record representing a task entry
/// </summary>
internal record TaskEntry : LegacyBase
{
    public required String Subject { get; init; }
    public required TimeSpan? Hours_Actual { get; init; }
    public required TimeSpan? Hours_Estimated { get; init; }
    public required Int64? CompeltedPercent { get; init; }
    public required Int64? NoteId { get; init; }
    public required Int64? Category_Id { get; init; }
    public required Int64? Contact_Id { get; init; }
    public required Int64? Project_Id { get; init; }
    public required Int64? Assigned_UserId { get; init; }
    public required Int64? Activity_Id { get; init; }
    public required Int64? VersionId { get; init; }
    public required Int64? DocumentFolderId { get; init; }
    public required Int64? ForumId { get; init; }
    public required Int64? MilestoneId { get; init; }
    public required Int64? Transaction_Id { get; init; }
    public required DateTime? Date_Started { get; init; }
    public required Decimal Rate_Amount { get; init; }
    public required Decimal Total_Amount { get; init; }
    public required DateTime? Date_Completed { get; init; }
    public required DateTime? Date_Due { get; init; }
    public required TaskEntryPriority TaskEntryPriority { get; init; }
    public required TaskEntryStatus TaskEntryStatus { get; init; }


    /// <summary>
    /// Extends the base display so the debugger shows the category and contact ids as labelled
    /// postfix expressions, with the subject as the main data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Postfix.AddExpression(Category_Id, nameof(Category_Id))
        .Postfix.AddExpression(Contact_Id, nameof(Contact_Id))
        .Data.Add(Subject)
    ;




    /// <summary>
    /// Receives the context for one row, where each selector names a source column. Several keys go
    /// through their own context helpers (Category_Id, ContactId, Note_Id, Project_Id and others),
    /// while the remaining ids use plain TryParseLong.
    /// </summary>
    private static TaskEntry Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(x => x.TaskID),
        Subject = Context.TryParseString(x => x.Subject)!,
        VersionId = Context.VersionId(x => x.VersionID),
        Hours_Actual = Context.TryParseTimeSpan(x => x.Hours_Actual),
        Hours_Estimated = Context.TryParseTimeSpan(x => x.Hours_Estimated),
        CompeltedPercent = Context.TryParseLong(x => x.CompeltedPercent),
        Category_Id = Context.Category_Id(x => x.Category_Id),
        Activity_Id = Context.TryParseLong(x => x.Activity_Id),
        Contact_Id = Context.ContactId(x => x.Contact_Id),
        Assigned_UserId = Context.TryParseLong(x => x.Assigned_UserId),
        DocumentFolderId = Context.DocumentFolder_Id(x => x.DocumentFolder_Id),
        ForumId = Context.TryParseLong(x => x.Forum_Id),
        MilestoneId = Context.TryParseLong(x => x.Milestone_Id),
        NoteId = Context.Note_Id(x => x.Note_Id),
        Project_Id = Context.Project_Id(x => x.Project_Id),
        Transaction_Id = Context.TryParseLong(x => x.Transaction_Id),
        Date_Completed = Context.TryParseDateTime(x => x.Date_Completed).OldIsNull(),
        Date_Due = Context.TryParseDateTime(x => x.Date_Due).OldIsNull(),
        Date_Started = Context.TryParseDateTime(x => x.Date_Started).OldIsNull(),
        TaskEntryPriority = TaskEntryPriorities.Parse(Context.TryParseLong(x => x.TaskPriority)),
        TaskEntryStatus = TaskEntryStatuses.Parse(Context.TryParseLong(x => x.TaskStatus)),
        Rate_Amount = Context.TryParseDecimal(x => x.Rate_Amount),
        Total_Amount = Context.TryParseDecimal(x => x.Total_Amount),

        Created_At = Context.Created_At(x => x.Date_Added),
        Created_By_Id = Context.Created_By_Id(x => x.AddedBy_User_ID),
        Created_OnBehalfOf_Id = Context.Created_OnBehalfOf_Id(x => x.ProxyAdd_User_ID),
        Updated_At = Context.Updated_At(x => x.Date_Modified),
        Updated_By_Id = Context.Created_By_Id(x => x.AddedBy_User_ID),
    };

    public static IAsyncEnumerable<TaskEntry> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Selects every DBT_Tasks column, plus an expression aliased as TaskID that concatenates
        // the literal 'T' with the TaskID column.
        var SQL = "SELECT 'T' + TaskID AS TaskID, * FROM DBT_Tasks t";
        // Returns the enumerable directly, so Parser runs on each row the shared legacy reader
        // yields, and Token is passed through for cancellation.
        return LegacyParser.ListAsync<TaskEntry>(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
