/*
 * Reads tTaskStatus rows as TaskEntryStage records, each holding an id and a description.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Legacy;

internal record TaskEntryStage : LegacyRecord<string>
{
    public required string Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    /// <summary>
    /// Id is taken from cStatus, the same column name that TaskEntry reads into StatusId, and
    /// Subject is taken from tDescription.
    /// </summary>
    private static TaskEntryStage Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString("cStatus", SafeName: true),
        Subject = Context.TryParseString("tDescription", SafeName: true)
    };

    public static IAsyncEnumerable<TaskEntryStage?> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => ConnectionString.ListAsync(ConnectionType, Parser, "SELECT * FROM tTaskStatus", Token);
}
