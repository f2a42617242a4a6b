/*
 * Reads every row of the County table through LegacyParser and turns each into a County record
 * holding an Id, Subject, State and the row's raw values. Parser maps one data-reader row, and
 * ListAsync builds the query, hands Parser to LegacyParser, then passes the stream through
 * WhereIdIsNotDefaultAsync.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

[DebuggerDisplay($"{{{nameof(GetDebuggerDisplayBuilder)}.{nameof(DisplayBuilder.Display)},nq}}")]
internal record County : LegacyBase<Int64>
{
    public required string Subject { get; init; }

    public required string State { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add([Subject, State]);
    }

    /// <summary>
    /// Column names come from nameof on the properties, so renaming Subject or State also changes
    /// the column that is read.
    /// </summary>
    private static County Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseLong(nameof(Id)),
            Subject = Context.TryParseString(nameof(Subject), true),
            State = Context.TryParseString(nameof(State), true),
            Raw_Content = Context.TryParseAllValues()
        };
    }

    public static IAsyncEnumerable<County> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var SelectQuery = "SELECT * FROM County";

        return LegacyParser.ListAsync<County>(ConnectionString, ConnectionType, Parser, SelectQuery, Token)
            .WhereIdIsNotDefaultAsync();
    }
}
