/*
 * Reads the races table into Race records: ListAsync sends its SELECT and the private Parser to
 * LegacyParser.ListAsync, and Parser fills a record's Id, Name and timestamps from the row context
 * it is given.
 */
#nullable enable
using System;
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Docketwise.Legacy;


internal record Race : LegacyRecord<long>
{
    public required string Name { get; init; }
    public required DateTimeOffset? Created_At { get; init; }
    public required DateTimeOffset? Updated_At { get; init; }
    
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);
    }

    /// <summary>
    /// Id is not declared on Race, so it comes from LegacyRecord&lt;long&gt;; the other three
    /// values come from the matching context accessors.
    /// </summary>
    private static Race Parser(DataReaderParserContext Context)
    {
        var Result = new Race
        {
            Id = Context.Id(),
            Name = Context.Name(),
            Created_At = Context.Created_At(),
            Updated_At = Context.Updated_At()
        };
        return Result;
    }
    
    public static IAsyncEnumerable<Race> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Selects all rows without a filter, using the same four columns that Parser reads.
        var SQL = @"
SELECT
    id,
    name,
    created_at,
    updated_at
FROM races";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
