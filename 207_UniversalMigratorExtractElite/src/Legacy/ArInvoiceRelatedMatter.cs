/*
 * Turns rows linking an invoice to a matter into immutable records, one per row. ListAsync hands
 * the column list and the static Parser to LegacyParser.ListAsync, which yields the records one at
 * a time. Parser reads columns by position, so the order in Schema must stay InvoiceId, then
 * MatterId.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Elite.Legacy;

internal record ArInvoiceRelatedMatter
: LegacyRecord
{
    public required long InvoiceId { get; init; }
    public required string MatterId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return
            base.GetDebuggerDisplayBuilder(Builder);
    }

    /// <summary>
    /// Ordinal 0 fills InvoiceId and ordinal 1 fills MatterId, following the Schema order.
    /// </summary>
    private static ArInvoiceRelatedMatter Parser(DataReaderParserContext Context)
    {
        return new()
        {
            InvoiceId = Context.TryParseLong(0),
            MatterId = Context.TryParseString(1, @default: true)
        };
    }

    public static IAsyncEnumerable<ArInvoiceRelatedMatter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Schema =
            """
            [InvoiceId],
            [MatterId]
            """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Schema, Token);
    }
}
