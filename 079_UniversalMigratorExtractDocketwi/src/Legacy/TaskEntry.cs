/*
 * Extracts the tasks table as TaskEntry records: ListAsync passes a fixed SELECT and the private
 * Parser to LegacyParser.ListAsync, and Parser maps each row's columns onto the record, renaming
 * some and parsing completion and due date by column name.
 */
#nullable enable
using System;
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Docketwise.Legacy;


internal record TaskEntry : LegacyRecord<long>
{
    public required long? ContactId { get; init; }
    public required long? MatterId { get; init; }
    public required long? AssigneeId { get; init; }
    /// <summary>
    /// Date only, with no time part; filled from due_date.
    /// </summary>
    public required DateOnly? Due_At { get; init; }
    public required string Subject { get; init; }
    public required bool Complete { get; init; }
    public required DateTimeOffset? Created_At { get; init; }
    public required DateTimeOffset? Updated_At { get; init; }
    /// <summary>
    /// Taken from discarded_at; the query does not filter on it, so discarded tasks are returned
    /// too.
    /// </summary>
    public required DateTimeOffset? Deleted_At { get; init; }
    
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);
    }

    /// <summary>
    /// client_id becomes ContactId and title becomes Subject; completed and due_date are read
    /// through TryParse helpers given the column name, and the due date also goes through OldIsNull
    /// before it is stored.
    /// </summary>
    private static TaskEntry Parser(DataReaderParserContext Context)
    {
        var Result = new TaskEntry
        {
            Id = Context.Id(),
            ContactId = Context.ClientId(),
            MatterId = Context.MatterId(),
            AssigneeId = Context.AssigneeId(),
            Subject = Context.Title(),
            Complete = Context.TryParseBool("completed"),
            Due_At = Context.TryParseDateOnly("due_date").OldIsNull(),
            Created_At = Context.Created_At(),
            Updated_At = Context.Updated_At(),
            Deleted_At = Context.Discarded_At()
        };
        return Result;
    }
    
    public static IAsyncEnumerable<TaskEntry> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var SQL = @"
SELECT
    id,
    client_id,
    matter_id,
    assignee_id,
    due_date,
    title,
    completed,
    created_at,
    updated_at,
    discarded_at
FROM tasks";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
