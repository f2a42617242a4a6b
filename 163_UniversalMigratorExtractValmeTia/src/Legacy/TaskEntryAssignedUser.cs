/*
 * Reads tTaskUser rows as TaskEntryAssignedUser records, each pairing a TaskId with a UserId.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Legacy;

internal record TaskEntryAssignedUser : LegacyRecord<string>
{
    public required string TaskId { get; init; }
    public required string UserId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(TaskId, "Task").Data.AddExpression(UserId, "User");

    /// <summary>
    /// Id comes from rowidx, a column that the ListAsync query adds, not a column stored in
    /// tTaskUser.
    /// </summary>
    private static TaskEntryAssignedUser Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString("rowidx", SafeName: true),
        TaskId = Context.TryParseString("TaskID", SafeName: true),
        UserId = Context.TryParseString("UserID", SafeName: true)
    };

    /// <summary>
    /// The query selects rowid under the alias rowidx alongside all the other columns; the alias
    /// must match the name that Parser reads for Id.
    /// </summary>
    public static IAsyncEnumerable<TaskEntryAssignedUser?> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => ConnectionString.ListAsync(ConnectionType, Parser, "SELECT *, rowid as rowidx FROM tTaskUser", Token);
}
