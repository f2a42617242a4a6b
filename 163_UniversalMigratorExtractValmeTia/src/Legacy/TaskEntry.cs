/*
 * Reads tTask rows as TaskEntry records, each linking a task to a matter and a status, with a
 * subject, a description and two optional dates; ListAsync streams them through Parser.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Legacy;

internal record TaskEntry : LegacyRecord<string>
{
    /// <summary>
    /// Read from cStatus, the same column name that TaskEntryStage reads its Id from in
    /// tTaskStatus.
    /// </summary>
    public required string StatusId { get; init; }
    public required string MatterId { get; init; }
    public required string Subject { get; init; }
    public required string Description { get; init; }
    /// <summary>
    /// Nullable; Parser passes the parsed dtTaskDate through OldIsNull before storing it.
    /// </summary>
    public required DateTimeOffset? Date { get; init; }
    /// <summary>
    /// Taken from dtToBeRestarted and passed through OldIsNull in the same way as Date.
    /// </summary>
    public required DateTimeOffset? DateSnooze { get; init; }

    /// <summary>
    /// The debugger display shows the Subject, then the matter and status ids labelled Matter and
    /// Status.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject).Data.AddExpression(MatterId, "Matter").Data.AddExpression(StatusId, "Status");

    private static TaskEntry Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString("TaskID", SafeName: true),
        StatusId = Context.TryParseString("cStatus", SafeName: true),
        MatterId = Context.TryParseString("MatterID", SafeName: true),
        Subject = Context.TryParseString("cSubject", SafeName: true),
        Description = Context.TryParseString("tDescription", SafeName: true),
        Date = Context.TryParseDateTimeOffset("dtTaskDate").OldIsNull(),
        DateSnooze = Context.TryParseDateTimeOffset("dtToBeRestarted").OldIsNull()
    };

    public static IAsyncEnumerable<TaskEntry?> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => ConnectionString.ListAsync(ConnectionType, Parser, "SELECT * FROM tTask", Token);
}
