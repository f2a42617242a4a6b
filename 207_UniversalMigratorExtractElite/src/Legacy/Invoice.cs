/*
 * Turns invoice rows into records holding an id and a date. ListAsync passes a two-column list and
 * Parser to LegacyParser.ListAsync, which yields one record per row.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Elite.Legacy;

internal record Invoice
: LegacyRecord<long>
{
    public required DateTime Date { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return
            base.GetDebuggerDisplayBuilder(Builder);
    }

    /// <summary>
    /// Ordinal 0 fills Id and ordinal 1 fills Date, so the order in Schema must stay InvoiceId,
    /// then Date.
    /// </summary>
    private static Invoice Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseLong(0),
            Date = Context.TryParseDateTime(1)
        };
    }

    public static IAsyncEnumerable<Invoice> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Schema =
            """
            [InvoiceId],
            [Date]
            """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Schema, Token);
    }
}
