using System;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LorraVex.Legacy;

/// <summary>
/// One task row from lsCRM_Tasks, with the shared audit fields inherited from AuditRecord.
/// </summary>
[UsedImplicitly]
internal record TaskEntry : AuditRecord
{
    /// <summary>
    ///     📝 <b>Notes</b><br/>
    ///     Task or action item description.<br/>
    ///     <b>AI Context</b>: This is the primary task content displayed to users.<br/>
    /// </summary>
    public required String Description { get; init; }

    /// <summary>
    ///     Due date for task completion.
    /// </summary>
    public required DateTime? Due_Date { get; init; }

    /// <summary>
    ///     Status of the task: Open, NotApplicable, or Done
    /// </summary>
    public required TaskEntryStatus Status { get; init; }

    /// <summary>
    ///     🔗 <b>Foreign Key</b> → Matter<br/>
    ///     🔍 <b>Searchable</b><br/>
    ///     Matter associated with this task.
    /// </summary>
    public required String MatterId { get; init; }

    /// <summary>
    ///     👤 <b>Person</b> | <i>PII</i><br/>
    ///     Staff member responsible for completing the task.
    /// </summary>
    public required String? Staff_Assigned { get; init; }

    /// <summary>
    ///     📝 <b>Notes</b> | <i>🌐 Global Search</i><br/>
    ///     Additional notes or details about the task.
    /// </summary>
    public required String? Notes { get; init; }

    /// <summary>
    ///     Date the task was completed.
    /// </summary>
    public required DateTime? Completed_At { get; init; }

    /// <summary>
    ///     Staff member who completed the task.
    /// </summary>
    public required String? Completed_By { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Description);
    }

    /// <summary>
    /// The field names passed to the context have to equal the aliases in the query below. If one
    /// is renamed on one side only, that value can no longer be read.
    /// </summary>
    private static TaskEntry Parser(DataReaderParserContext Context)
    {
        // Due_Date and Completed_At go through OldIsNull, which turns the legacy null marker into a null
        // DateTime. Status arrives as text and is mapped by
        // TaskEntryStatuses.Parse.
        return new TaskEntry
        {
            Id = Context.Id(),
            Description = Context.TryParseString("description", coalesce: true),
            Due_Date = Context.TryParseDateTime("task_due_date").OldIsNull(default(DateTime?)),
            Status = TaskEntryStatuses.Parse(Context.TryParseString("status", coalesce: true)),
            MatterId = Context.TryParseString("matter_id", coalesce: true),
            Staff_Assigned = Context.TryParseString("staff_assigned", coalesce: true),
            Notes = Context.TryParseString("notes", coalesce: true),
            Completed_At = Context.TryParseDateTime("task_completed_at").OldIsNull(default(DateTime?)),
            Completed_By = Context.TryParseString("task_completed_by", coalesce: true),
            Created_At = Context.Created_At(),
            Updated_At = Context.Updated_At(),
            Created_By_StaffId = Context.Created_By_StaffId(),
            Updated_By_StaffId = Context.Updated_By_StaffId()
        };
    }

    /// <summary>
    /// Returns a lazy stream: no query runs until the sequence is enumerated. The token is passed
    /// on to the reader.
    /// </summary>
    public static IAsyncEnumerable<TaskEntry> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The ID is cast to SIGNED so it arrives as an integer. Status codes 0, 1 and 2 become
        // Open, N/A and Done, the exact strings the parser expects. Any other code has no THEN
        // branch and yields NULL, which the parser maps to Unknown.
        var query = """
                    
                    SELECT
                          CAST(lsCRM_Tasks.ID AS SIGNED) AS Id
                          , lsCRM_Tasks.LastUpdate     AS Updated_At
                          , lsCRM_Tasks.LastUpdateUser AS Updated_By_StaffId
                          , lsCRM_Tasks.`Description`  AS `description`
                          , lsCRM_Tasks.DueDate        AS `task_due_date`
                          , CASE WHEN lsCRM_Tasks.Status = 0
                    THEN 'Open'
                         WHEN lsCRM_Tasks.Status = 1
                    THEN 'N/A'
                         WHEN lsCRM_Tasks.Status = 2
                    THEN 'Done'
                         END                           AS `status`
                          , lsCRM_Tasks.MatterKey      AS matter_id
                          , lsCRM_Tasks.AssignedTo     AS staff_assigned
                          , lsCRM_Tasks.Notes          AS notes
                          , lsCRM_Tasks.DateCompleted  AS task_completed_at
                          , lsCRM_Tasks.CompletedBy    AS task_completed_by
                          , lsCRM_Tasks.CreateDate     AS Created_At
                          , lsCRM_Tasks.CreateUser     AS Created_By_StaffId
                    FROM
                          lsCRM_Tasks;
                    
                    """;
        return LegacyParser.ListAsync<TaskEntry>(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
