/*
 * Streams ledger entries from a legacy database. ListAsync joins each entry to its matter and
 * client in SQL, then passes the query and the Parser delegate to LegacyParser.ListAsync, which
 * turns each returned row into an immutable Ledger record. Only entries whose matter status is '1'
 * and whose client status is '0' are returned, ordered by client, matter, date and id.
 */
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AbacusAccounting.Legacy;

internal record Ledger : LegacyRecord<long>
{
    public required string ClientCode { get; init; }
    public required string MatterCode { get; init; }
    public required string ExpenseActivityTemplateId { get; init; }
    public required bool IsDebit { get; init; }
    public required DateTime Date { get; init; }
    public required long? Invoice_DisplayNumber { get; init; }
    public required DateTime? Invoice_Date { get; init; }
    public required decimal Amount { get; init; }
    public required string? Text { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Text).Postfix.Add(this.Amount);
    }

    /// <summary>
    /// Each field is read by column name from the current row. The invoice number goes through
    /// ZeroIsNull and the invoice date through OldIsNull before they are stored in the nullable
    /// properties.
    /// </summary>
    protected static Ledger Parser(DataReaderParserContext Context)
    {
        return new Ledger
        {
            Id = Context.TryParseLong("id"),
            ClientCode = Context.TryParseString("MARTagKey", true),
            MatterCode = Context.TryParseString("MatterTagKey", true),
            ExpenseActivityTemplateId = Context.TryParseString("expenseactivitytemplateid", true),
            IsDebit = Context.TryParseText("isdebit", true).Equals(new[] { "True" }),
            Date = Context.TryParseDateTime("date"),
            Amount = Context.TryParseDecimal("amount"),
            Invoice_DisplayNumber = Context.TryParseLong("invoice_DisplayNumber").ZeroIsNull(),
            Invoice_Date = Context.TryParseDateTime("invoice_date").OldIsNull(),
            Text = Context.TryParseString("text", true)
        };
    }

    public static IAsyncEnumerable<Ledger> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The query selects both Ledger.MatterTagKey and Matters.MatterTagKey, but the inner join
        // makes them equal, so reading MatterTagKey gives the same value either way. Entries with
        // no matching matter or client are dropped by the joins.
        var Query = """
                    SELECT id, Matters.MARTagKey, Ledger.MatterTagKey, Matters.MatterTagKey, Matters.expenseactivitytemplateid, Matters.matterstatus, Clients.clientstatus, isdebit, [date], invoice_DisplayNumber, invoice_Date, amount, [text]
                    FROM Ledger
                    INNER JOIN Matters ON Ledger.MatterTagKey = Matters.MatterTagKey
                    INNER JOIN Clients ON Matters.MARTagKey = Clients.MARTagKey
                    WHERE Matters.matterstatus = '1' AND Clients.clientstatus = '0'
                    ORDER BY Matters.MARTagKey, Matters.MatterTagKey, Date, id
                    """;
        return LegacyParser.ListAsync<Ledger>(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
