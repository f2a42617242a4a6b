using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelroDex.Legacy;

/// <summary>
/// Turns the stored numeric priority code into the enum.
/// </summary>
internal static class TaskEntryPriorities
{
    /// <summary>
    /// Only 0, 1 and 2 are recognised, with 2 being the highest; any other value, including
    /// negatives, becomes Unknown rather than throwing, so bad rows still load.
    /// </summary>
    public static TaskEntryPriority Parse(long Input)
        => Input switch
        {
            2 => TaskEntryPriority.High,
            1 => TaskEntryPriority.Normal,
            0 => TaskEntryPriority.Low,
            _ => TaskEntryPriority.Unknown
        };
}

/// <summary>
/// One task from the legacy task table, tied to a matter and an assigned user, with optional
/// completion details.
/// </summary>
internal record TaskEntry
    : LegacyRecord<long>
{

    /// <summary>
    /// Gets or sets the matter identifier.
    /// </summary>
    /// <value>The matter identifier.</value>
    public required long MatterId { get; init; }

    /// <summary>
    /// Gets or sets the description.
    /// </summary>
    /// <value>The description.</value>
    public required string Description { get; init; }

    /// <summary>
    /// Gets or sets the due at.
    /// </summary>
    /// <value>The due at.</value>
    public required DateTime Due_At { get; init; }

    /// <summary>
    /// Gets or sets the completed.
    /// </summary>
    /// <value>The completed.</value>
    public required bool Completed { get; init; }

    /// <summary>
    /// Gets or sets the completed at.
    /// </summary>
    /// <value>The completed at.</value>
    public required DateTime? Completed_At { get; init; }

    /// <summary>
    /// Gets or sets the user identifier.
    /// </summary>
    /// <value>The user identifier.</value>
    public required long UserId { get; init; }

    /// <summary>
    /// Gets or sets the completed by.
    /// </summary>
    /// <value>The completed by.</value>
    public required long? Completed_By { get; init; }

    /// <summary>
    /// Gets or sets the created at.
    /// </summary>
    /// <value>The created at.</value>
    public required DateTime Created_At { get; init; }

    /// <summary>
    /// Gets or sets the created by.
    /// </summary>
    /// <value>The created by.</value>
    public required long Created_By { get; init; }

    /// <summary>
    /// Gets or sets the priority.
    /// </summary>
    /// <value>The priority.</value>
    public required TaskEntryPriority Priority { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);

    /// <summary>
    /// Builds a task from one row; completion fields become null when the source holds no real
    /// value.
    /// </summary>
    static TaskEntry Parser(DataReaderParserContext Context)
    {
        // Priority is read as a long first so that an unexpected code can fall through to Unknown.
        var priorityValue = Context.TryParseLong(BelroDexSchema.LMM_DT_TASKENTRY_COLUMN_PRIORITY_NAME);
        var priorityEnum = TaskEntryPriorities.Parse(priorityValue);
        // Completed is read independently of Completed_At and Completed_By, so a task can be
        // flagged complete with no completion date or user.
        return new TaskEntry
        {
            Id = Context.RecordId(BelroDexSchema.LMM_DT_TASKENTRY_COLUMN_TASKENTRYID_NAME),
            MatterId = Context.MatterId(BelroDexSchema.LMM_DT_TASKENTRY_COLUMN_MATTERID_NAME),
            UserId = Context.EmployeeId(BelroDexSchema.LMM_DT_TASKENTRY_COLUMN_USERID_NAME),
            Due_At = Context.Date(BelroDexSchema.LMM_DT_TASKENTRY_COLUMN_DUEDATE_NAME),
            Completed = Context.TryParseBool(BelroDexSchema.LMM_DT_TASKENTRY_COLUMN_COMPLETED_NAME),
            Completed_At = Context
                .CustomDateTime(BelroDexSchema.LMM_DT_TASKENTRY_COLUMN_COMPLETEDDATE_NAME, BelroDexSchema.LMM_DT_TASKENTRY_COLUMN_COMPLETEDTIME_NAME)
                .OldIsNull(),
            Completed_By = Context
                .TryParseLong(BelroDexSchema.LMM_DT_TASKENTRY_COLUMN_COMPLETEDUSERID_NAME)
                .ZeroIsNull(),
            Description = Context.Description(BelroDexSchema.LMM_DT_TASKENTRY_COLUMN_DESCRIPTION_NAME),
            Priority = priorityEnum,
            Created_At = Context.CreatedByDateTime(BelroDexSchema.LMM_DT_TASKENTRY_COLUMN_CREATEDDATE_NAME, BelroDexSchema.LMM_DT_TASKENTRY_COLUMN_CREATEDTIME_NAME),
            Created_By = Context.CreatedById(BelroDexSchema.LMM_DT_TASKENTRY_COLUMN_CREATEDUSERID_NAME),
        };
    }

    /// <summary>
    /// Lazy async listing of tasks; the second argument is the database connection type, passed
    /// straight to the shared parser.
    /// </summary>
    public static IAsyncEnumerable<TaskEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionNote, CancellationToken Token = default)
    {
        // The task query must return the separate date and time columns that Parser combines for
        // the created and completed timestamps.
        var sql = BelroDexSchema.BELRODEX_TASKENTRY_TABLE_LIST;
        return LegacyParser.ListAsync<TaskEntry>(ConnectionString, ConnectionNote, Parser, sql, Token);
    }
}
