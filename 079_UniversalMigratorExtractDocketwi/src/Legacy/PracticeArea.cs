/*
 * Loads the practice_areas table as PracticeArea records: ListAsync pairs a fixed SELECT with the
 * private Parser and hands both to LegacyParser.ListAsync, which calls Parser to turn row data
 * into a record holding the id, name and timestamps.
 */
#nullable enable
using System;
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Docketwise.Legacy;


internal record PracticeArea : LegacyRecord<long>
{
    public required string Name { get; init; }
    public required DateTimeOffset? Created_At { get; init; }
    public required DateTimeOffset? Updated_At { get; init; }
    
    /// <summary>
    /// Appends Name to the debugger display data after whatever the base record adds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);
    }

    private static PracticeArea Parser(DataReaderParserContext Context)
    {
        var Result = new PracticeArea
        {
            Id = Context.Id(),
            Name = Context.Name(),
            Created_At = Context.Created_At(),
            Updated_At = Context.Updated_At()
        };
        return Result;
    }
    
    public static IAsyncEnumerable<PracticeArea> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // No WHERE clause, so every practice area row is selected.
        var SQL = @"
SELECT
    id,
    name,
    created_at,
    updated_at
FROM practice_areas";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
