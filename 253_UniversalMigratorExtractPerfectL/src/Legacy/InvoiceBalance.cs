using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Extensions.Debuggers;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

using Columns = ColumnDefinitions.InvoiceBalance;

/// <summary>
/// Legacy record representing an invoice balance record.
/// </summary>
internal record InvoiceBalance : Storage.Legacy.LegacyRecord<string>
{
    /// <summary>
    /// This legacy invoice balance's total.
    /// </summary>
    public required decimal Total { get; init; }

    /// <summary>
    /// This legacy invoice balance's outstanding amount.
    /// </summary>
    public required decimal Outstanding { get; init; }

    /// <inheritdoc/>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        // Adds nothing beyond the base record's display, so the debugger shows only what the base
        // builder writes for this invoice balance.
        return base.GetDebuggerDisplayBuilder(
            Builder: Builder);
    }

    /// <summary>
    /// Parses a database row into a legacy invoice balance record.
    /// </summary>
    /// <param name="Context">Reader context used for parsing column values.</param>
    /// <returns>
    /// A populated <see cref="InvoiceBalance"/> instance.
    /// </returns>
    private static InvoiceBalance Parser(DataReaderParserContext Context)
    {
        // The invoice number is read through the invoice-code helper rather than as a plain
        // string, and the resulting value is what becomes the record's Id.
        string InvoiceId = Context.InvoiceCode(Columns.invoicenumber);

        // Total and Outstanding are both parsed as decimals, so currency amounts keep their exact
        // scale instead of picking up binary rounding.
        return new()
        {
            Id = InvoiceId,
            Total = Context.TryParseDecimal(Columns.totalamount),
            Outstanding = Context.TryParseDecimal(Columns.outstandingamount)
        };
    }

    /// <summary>
    /// Asynchronously lists all <see cref="InvoiceBalance"/> records.
    /// </summary>
    /// <param name="ConnectionString">Database connection string.</param>
    /// <param name="ConnectionType">Type of database connection (e.g., SQL Server).</param>
    /// <param name="Token">Cancellation token (optional).</param>
    /// <returns>
    /// An asynchronous enumerable of <see cref="InvoiceBalance"/> records.
    /// </returns>
    public static IAsyncEnumerable<InvoiceBalance> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // The query text lives with the column definitions, so the columns it selects and the
        // names the parser reads stay in one place.
        string SqlStatement = Columns._listAsync_sql;

        return Storage.Legacy.LegacyParser.ListAsync<InvoiceBalance>(
            ConnectionString: ConnectionString,
            ConnectionType: ConnectionType,
            Parser: Parser,
            Query: SqlStatement,
            Token: Token);
    }
}
