/*
 * Streams the DocumentCategory table as records holding a subject, a display order and the raw
 * values. ListAsync hands Parser and the query to LegacyParser and passes the results through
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
internal record DocumentCategory : LegacyBase<Int64>
{
    public required string Subject { get; init; }

    /// <summary>
    /// Decimal here, while Document reads its own DisplayOrder column as a long, so the two values
    /// need conversion before being compared.
    /// </summary>
    public required decimal DisplayOrder { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The debugger line shows Subject followed by DisplayOrder, after the base record's data.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject).Data.Add(DisplayOrder);
    }

    private static DocumentCategory Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseLong(nameof(Id)),
            Subject = Context.TryParseString(nameof(Subject), true),
            DisplayOrder = Context.TryParseDecimal("DisplayOrder"),
            Raw_Content = Context.TryParseAllValues()
        };
    }

    public static IAsyncEnumerable<DocumentCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var SelectQuery = "SELECT * FROM DocumentCategory";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SelectQuery, Token)
            .WhereIdIsNotDefaultAsync();
    }
}
