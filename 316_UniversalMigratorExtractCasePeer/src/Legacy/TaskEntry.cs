/*
 * Reads the task_entries table into TaskEntry records and turns the free-text priority column into
 * a TaskEntryPriority. ListAsync passes the table's Table value and Parser to
 * LegacyParser.ListAsync. Parser reads the priority string first and maps it through
 * TaskEntryPriorities.Parse, then fills the rest of the record. The assigned_to and completed_by
 * values go through ZeroIsNull into nullable properties, while created_by stays a plain long.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Extract.CasePeerDb.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

internal static class TaskEntryPriorities
{
    /// <summary>
    /// Matching ignores case because the input is first upper-cased with the invariant culture, so
    /// "urgent" becomes "URGENT" and maps to Urgent. A null input makes the switch value null and
    /// falls to the discard arm. Any other text, such as "High", does the same, so the result is
    /// Unknown rather than an exception.
    /// </summary>
    public static TaskEntryPriority Parse(string? Input)
    {
        return Input?.ToUpperInvariant() switch
        {
            "URGENT" => TaskEntryPriority.Urgent,
            "MEDIUM" => TaskEntryPriority.Medium,
            "REGULAR" => TaskEntryPriority.Regular,
            "LOW" => TaskEntryPriority.Low,

            _ => TaskEntryPriority.Unknown,
        };
    }
}

internal record TaskEntry : LegacyRecord<long>
{
    public required string Type { get; init; }
    public required TaskEntryPriority Priority { get; init; }

    public required long MatterId { get; init; }
    public required string Description { get; init; }
    public required string Completed_Note { get; init; }

    public required long Created_By { get; init; }
    public required long? Assigned_To { get; init; }
    public required long? Completed_By { get; init; }

    public required DateOnly Due_At { get; init; }
    public required DateOnly? Completed_At { get; init; }
    public required DateTime Created_At { get; init; }
    public required DateTime Updated_At { get; init; }

    /// <summary>
    /// Adds the task type as the type part and the description as the data part on top of the base
    /// display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Type)
            .Data.Add(Description)
            ;
    }

    static TaskEntry Parser(System.Data.DataReaderParserContext Context)
    {
        // Parsed into a local before the initializer. An unrecognised or missing priority becomes
        // Unknown instead of failing the whole row.
        var priority = TaskEntryPriorities.Parse(Context.TryParseString(BuiltInExtractFormats.CasePeerDb.Tables.task_entries.priority));

        return new TaskEntry
        {
            Id = Context.Id(BuiltInExtractFormats.CasePeerDb.Tables.task_entries.id),
            MatterId = Context.MatterId(BuiltInExtractFormats.CasePeerDb.Tables.task_entries.matter_id),

            Type = Context.TryParseString(BuiltInExtractFormats.CasePeerDb.Tables.task_entries.type),
            Priority = priority,

            Assigned_To = Context.TryParseLong(BuiltInExtractFormats.CasePeerDb.Tables.task_entries.assigned_to).ZeroIsNull(),
            Due_At = Context.TryParseDateOnly(BuiltInExtractFormats.CasePeerDb.Tables.task_entries.due_at),
            Description = Context.TryParseString(BuiltInExtractFormats.CasePeerDb.Tables.task_entries.description),

            Completed_At = Context.TryParseDateOnly(BuiltInExtractFormats.CasePeerDb.Tables.task_entries.completed_at),
            Completed_By = Context.TryParseLong(BuiltInExtractFormats.CasePeerDb.Tables.task_entries.completed_by).ZeroIsNull(),
            Completed_Note = Context.TryParseString(BuiltInExtractFormats.CasePeerDb.Tables.task_entries.completed_note),

            Created_By = Context.TryParseLong(BuiltInExtractFormats.CasePeerDb.Tables.task_entries.created_by),
            Created_At = Context.Created_At(BuiltInExtractFormats.CasePeerDb.Tables.task_entries.created_at),
            Updated_At = Context.Updated_At(BuiltInExtractFormats.CasePeerDb.Tables.task_entries.updated_at),
        };
    }

    public static IAsyncEnumerable<TaskEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Same pattern as the other legacy records: the descriptor's Table value is the sql, and
        // Token is only forwarded to LegacyParser.ListAsync.
        var sql = BuiltInExtractFormats.CasePeerDb.Tables.task_entries.Table;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
