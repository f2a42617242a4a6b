/*
 * Reads time-entry rows from ExpertFin.tbltime joined to their matter, and maps each row to an
 * immutable InvoiceTransaction keyed by the time entry id. ListAsync builds the select statement
 * and passes it, with Parser as the per-row mapping, to LegacyParser.ListAsync, which returns the
 * results as an async sequence.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.AderantExpert.Legacy;

internal record InvoiceTransaction : LegacyRecord<long>
{
    public required string TransactionType_Id { get; init; }
    public required long? Matter_Id { get; init; }
    public required long Invoice_Id { get; init; }
    public required decimal Total { get; init; }
    public required DateTime? Created_At { get; init; }
    public required DateTime? Updated_At { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => 
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Total);

    private static InvoiceTransaction Parser(System.Data.DataReaderParserContext Context)
    {
        var feeExpenseTotal = Context.TryParseDecimal(tbltime.FeeExpenseTotal);
        var poundage = Context.TryParseDecimal(tbltime.Poundage);
        // Total is the product of the two parsed columns, not either one alone: a FeeExpenseTotal
        // of 200 with a Poundage of 1.5 gives 300.
        var feeExpenseTotalTax = feeExpenseTotal * poundage;

        return new InvoiceTransaction
        {
            Id = Context.TryParseLong(tbltime.TimeId),
            Matter_Id = Context.Matter_Id(tblmatter.MatterId),
            Invoice_Id = Context.TryParseLong(tbltime.InvoiceId),
            TransactionType_Id = Context.TryParseString(tbltime.TransType, trim: true),
            Total = feeExpenseTotalTax,
            Created_At = Context.TryParseDateTime(tbltime.DateTimeEntered),
            Updated_At = Context.Last_Modified(tblTime.LastModifiedDateTime)
        };
    }

    public static IAsyncEnumerable<InvoiceTransaction> ListAsync(string ConnectionString,
        DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The inner join drops time rows whose mattersysno has no match in tblmatter, and
        // Matter_Id is read from the joined matter row rather than from tbltime.
        var sql = $"""
                   select {tbltime.TimeId}, {tblmatter.MatterId}, {tbltime.InvoiceId}, {tbltime.TransType},
                          {tbltime.FeeExpenseTotal}, {tbltime.Poundage}, {tbltime.DateTimeEntered}, {tblTime.LastModifiedDateTime} 
                   from ExpertFin.tbltime
                        inner join ExpertFin.tblmatter on tbltime.mattersysno = tblmatter.mattersysno
                   """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
