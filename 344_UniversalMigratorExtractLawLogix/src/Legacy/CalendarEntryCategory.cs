/*
 * Streams each distinct non-null category_id in cal_entries as a record whose Id and Subject hold
 * that same string. ListAsync runs the query through LegacyParser, calling Parser once per row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LawLogix.Legacy;

internal record CalendarEntryCategory : LegacyRecord<string>, IEquatable<CalendarEntryCategory>
{
    public required string Subject
    {
        get;
        init;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    private static CalendarEntryCategory Parser(DataReaderParserContext Context)
    {
        var ActivityId = Context.TryParseString(@"category_id", true);
        // No separate subject column is read, so Subject copies the category id.
        var Subject = ActivityId;

        return new() { Id = ActivityId, Subject = Subject };
    }

    public static IAsyncEnumerable<CalendarEntryCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var SQL = @"select distinct category_id
from cal_entries
WHERE (category_id IS NOT NULL)";

        // Distinct also drops repeats by record value equality after parsing.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token).Distinct();
    }
}
