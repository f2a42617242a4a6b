/*
 * Reads all rows of any named table as CustomObject records that keep only the Id, the source
 * table name and the raw values. Unlike the fixed-table listings, ListAsync takes the table name
 * as input and applies no Id filter after parsing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

[DebuggerDisplay($"{{{nameof(GetDebuggerDisplayBuilder)}.{nameof(DisplayBuilder.Display)},nq}}")]
internal record CustomObject : LegacyBase<Int64>
{
    public required string TableName { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(TableName);
    }

    private static CustomObject Parser(DataReaderParserContext Context, String TableName)
    {
        return new()
        {
            Id = Context.TryParseLong(nameof(Id)),
            TableName = TableName,
            Raw_Content = Context.TryParseAllValues()
        };
    }

    public static IAsyncEnumerable<CustomObject> ListAsync(String TableName, String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Doubling ] keeps a name such as a]b inside the bracketed identifier as [a]]b]; a null
        // name interpolates as empty, giving [].
        var SelectQuery = $"SELECT * FROM [{TableName?.Replace("]", "]]")}]";

        return LegacyParser.ListAsync<CustomObject>(ConnectionString, ConnectionType, Context => Parser(Context, TableName), SelectQuery, Token);
    }
}
