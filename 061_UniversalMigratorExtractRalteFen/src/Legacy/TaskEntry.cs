using System.Data.Common;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.RalteFen.Legacy;

/// <summary>
/// Represents a task entry in the legacy RalteFen application.
/// </summary>
/// <remarks>
/// <para>
/// This record models a task/to-do item record from the legacy database.
/// Tasks are work items assigned to users and categorized under projects.
/// </para>
/// <para>
/// Note: This model omits fields present in current RalteFen but absent in legacy,
/// such as WorkerPerformed, UsersBilled, TimeWorked, RateBillable, AmountBillable, InvoiceLedger_Id,
/// and Client_Id. Additionally, mapping is omitted for fields with no direct target equivalent,
/// including Folder, Cost_Unit_Id, Folder_Milestone_Id, Task_StaffMember_Id, TaskPreset_Id,
/// Inbox_Id, Postbox_Id, QuoteLedger_Id, and DocumentVersion_Id.
/// </para>
/// </remarks>
internal record TaskEntry : LegacyBase
{
    /// <summary>
    /// Gets the identifier of the from which this belongs to.
    /// </summary>
    /// <remarks>
    /// Legacy column: <c>Project_Id</c> (GUID as varchar(36)).
    /// </remarks>
    public required string Project_Id { get; init; }

    /// <summary>
    /// Gets the identifier of the from which this belongs to.
    /// </summary>
    /// <remarks>
    /// Legacy column: <c>Folder_Id</c> (GUID as varchar(36)).
    /// </remarks>
    public required string? Folder_Id { get; init; }

    /// <summary>
    /// Gets the identifier of the parent TaskEntryContext (category) that contains this task entry.
    /// </summary>
    /// <remarks>
    /// Legacy column: <c>TaskEntryContext_Id</c> (GUID as varchar(36)).
    /// </remarks>
    public required string TaskEntryContexts_Id { get; init; }

    /// <summary>
    /// Gets a value indicating whether the task is private.
    /// </summary>
    /// <remarks>
    /// Legacy column: <c>Private</c> (CHAR(1) storing "Y" or "N") mapped to <see cref="bool"/>.
    /// </remarks>
    public required bool IsPrivate { get; init; }

    /// <summary>
    /// Gets the status of this task entry.
    /// </summary>
    /// <remarks>
    /// Legacy column: <c>StatusName</c> (varchar(255)) mapped to <see cref="TaskEntryStatus"/>.
    /// </remarks>
    public required TaskEntryStatus TaskEntryStatus { get; init; }

    /// <summary>
    /// Gets the priority of this task entry.
    /// </summary>
    /// <remarks>
    /// Legacy column: <c>PriorityName</c> (varchar(50)) mapped to <see cref="TaskEntryPriority"/>.
    /// </remarks>
    public required TaskEntryPriority TaskEntryPriority { get; init; }

    /// <summary>
    /// Gets the due date for this task entry.
    /// </summary>
    /// <remarks>
    /// Legacy column: <c>Task_DueDate</c> (DATETIME) mapped to <see cref="DateOnly"/>.
    /// </remarks>
    public required DateOnly? Date_Due { get; init; }

    /// <summary>
    /// Gets the date when this task entry was started.
    /// </summary>
    /// <remarks>
    /// Legacy column: <c>Date_Started</c> (DATETIME) mapped to <see cref="DateOnly"/>.
    /// </remarks>
    public required DateOnly? Date_Started { get; init; }

    /// <summary>
    /// Gets the date when this task entry was marked as completed.
    /// </summary>
    /// <remarks>
    /// Legacy column: <c>TaskCompletedDate</c> (DATETIME) mapped to <see cref="DateOnly"/>.
    /// </remarks>
    public required DateOnly? Date_Completed { get; init; }

    /// <summary>
    /// Gets the reminder date for this task entry.
    /// </summary>
    /// <remarks>
    /// Legacy column: <c>ReminderDate</c> (DATETIME) mapped to <see cref="DateOnly"/>.
    /// </remarks>
    public required DateOnly? Date_Reminder { get; init; }

    /// <summary>
    /// Gets the subject/title of this task entry.
    /// </summary>
    /// <remarks>
    /// Legacy column: <c>TaskName</c> (varchar(255)).
    /// </remarks>
    public required string? Subject { get; init; }

    /// <summary>
    /// Gets the description of this task entry.
    /// </summary>
    /// <remarks>
    /// Legacy column: <c>Description</c> (VARCHAR(MAX)).
    /// </remarks>
    public required string? Description { get; init; }

    /// <summary>
    /// Gets the identifier of the user who created this task entry.
    /// </summary>
    /// <remarks>
    /// Legacy column: <c>CreatedByID</c> (GUID as varchar(36)).
    /// </remarks>
    public required string Created_ById { get; init; }

    /// <summary>
    /// Gets the timestamp when this task entry was created.
    /// </summary>
    /// <remarks>
    /// Legacy column: <c>CreatedDate</c> (DATETIME).
    /// </remarks>
    public required DateTime? Created_At { get; init; }

    /// <summary>
    /// Gets the identifier of the user who last updated this task entry.
    /// </summary>
    /// <remarks>
    /// Legacy column: <c>ChangedByID</c> (GUID as varchar(36)).
    /// </remarks>
    public required string Updated_ById { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The debugger display shows the subject as data and the folder id as a postfix
        // expression, so tasks without a subject can still be told apart by folder.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject)
            .Postfix.AddExpression(Folder_Id);
    }

    /// <summary>
    /// Maps one reader row to a task using the column aliases set in the query below. Each name
    /// passed here must match an alias there, or the value is read from a column that does not
    /// exist.
    /// </summary>
    private static TaskEntry Parser(DataReaderParserContext Context)
    {
        // The date fields pass through OldIsNull, so a parsed value that OldIsNull treats as empty
        // becomes null rather than a real date. The status and priority come from the list option
        // names joined in the query and are turned into enums by TaskEntryStatuses.Parse and
        // TaskEntryPriorities.Parse. Updated_At reads the default "changeddate" column, which is
        // expected to be among the audit timestamp columns the query adds.
        return new()
        {
            Id = Context.TryParseString("Id", true),
            TaskEntryContexts_Id = Context.TryParseString("TaskEntryContext_Id", true),
            Project_Id = Context.TryParseString("Project_Id", true),
            Folder_Id = Context.TryParseString("Folder_Id", true),
            IsPrivate = Context.TryParseBoolYN("Private"),
            TaskEntryStatus = TaskEntryStatuses.Parse(Context.TryParseString("StatusName", true)),
            Date_Due = Context.TryParseDateOnly("Task_DueDate").OldIsNull(),
            Date_Started = Context.TryParseDateOnly("Date_Started").OldIsNull(),
            Date_Completed = Context.TryParseDateOnly("Task_CompletedDate").OldIsNull(),
            Date_Reminder = Context.TryParseDateOnly("Date_Reminder").OldIsNull(),
            Subject = Context.TryParseString("TaskName", true),
            Description = Context.TryParseString("Description", true),
            TaskEntryPriority = TaskEntryPriorities.Parse(Context.TryParseString("PriorityName", true)),
            Created_ById = Context.TryParseString("CreatedByID", true),
            Created_At = Context.TryParseDateTime("CreatedDate").OldIsNull(),
            Updated_ById = Context.TryParseString("ChangedByID", true),
            Updated_At = Context.UpdatedAt()
        };
    }

    /// <summary>
    /// Asynchronously enumerates task entry records from the specified database.
    /// </summary>
    /// <param name="ConnectionString">The database connection string.</param>
    /// <param name="ConnectionType">The type of database (Access, SQL Server, etc.).</param>
    /// <param name="Token">A cancellation token to signal when the operation should be canceled.</param>
    /// <returns>An async enumerable collection of <see cref="TaskEntry"/> records.</returns>
    /// <seealso cref="LegacyParser.ListAsync{TRecord}"/>
    public static IAsyncEnumerable<TaskEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Both joins to ListOptions are LEFT joins, so a task with no status or priority option
        // still yields a row with a null name, and Parse is then handed that null. Joining
        // TaskEntryContext gives the project id, because the task row only holds its context id. A
        // task with no matching context still appears and gets a null Project_Id.
        var Schema = """
            SELECT
                Task.ID AS Id,
                Task.TaskEntryContext_id AS TaskEntryContext_ID,
                TaskEntryContext.Project_id AS Project_ID,
                Task.Folder_ID,
                Task.IsPrivate AS Private,
                ListOptions.Name AS StatusName,
                Task.TaskDueDate AS Task_DueDate,
                Task.TaskStartedDate AS Date_Started,
                Task.TaskCompletedDate AS Task_CompletedDate,
                Task.ReminderDate AS Date_Reminder,
                Task.Name AS TaskName,
                Task.Description AS Description,
                ListOptions2.Name AS PriorityName,
                Task.CreatedByUser_id AS CreatedByID,
                Task.CreatedDate AS CreatedDate,
                Task.ChangedByUser_id AS ChangedByID,
                Task.ChangedDate AS changeddate
            FROM
                Task LEFT JOIN TaskEntryContext
                    ON Task.TaskEntryContext_id = TaskEntryContext.id
                LEFT JOIN ListOptions
                    ON Task.Status_ListOption_id = ListOptions.ID
                LEFT JOIN ListOptions AS ListOptions2
                    ON Task.Priority_ListOption_id = ListOptions2.ID
            """;

        // The Task table's change date is read under the "changeddate" alias that UpdatedAt reads.
        // Rows are streamed lazily and are read only when the result is enumerated.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Schema, Token);
    }
}
