/*
 * Reads every row of the legacy InvoiceRelatedExpenseActivity link table and yields one record per
 * row, each pairing an expense activity with an invoice. ListAsync hands the query and Parser to
 * LegacyParser.ListAsync, which calls Parser for each row.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;



namespace UniversalMigrator.Extract.Omega.Legacy
{
    /// <summary>
    /// The key is the (ExpenseActivityId, InvoiceId) pair, so a record is identified only by both
    /// ids together.
    /// </summary>
    internal record InvoiceRelatedExpenseActivity : LegacyRecord<(long ExpenseActivityId, long InvoiceId)>
    {
        public required long InvoiceId { get; init; }
        public required long ExpenseActivityId { get; init; }
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Only InvoiceId is added to the base debugger data.
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(InvoiceId);
        }
        private static InvoiceRelatedExpenseActivity Parser(DataReaderParserContext Context)
        {
            // Columns are read by position, so ordinal 0 must be ExpenseActivityId and ordinal 1
            // InvoiceId, matching the SELECT order in ListAsync.
            var expenseActivityId = Context.TryParseLong(0);
            var invoiceId = Context.TryParseLong(1);

            return new()
            {
                Id = (expenseActivityId, invoiceId),
                ExpenseActivityId = expenseActivityId,
                InvoiceId = invoiceId
            };
        }
        public static IAsyncEnumerable<InvoiceRelatedExpenseActivity> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // Changing the column order here would silently swap the two ids in Parser.
            const string SQL_TEXT = 
"""
SELECT
    ExpenseActivityId
  , InvoiceId
FROM
    InvoiceRelatedExpenseActivity

""";

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL_TEXT, Token);
        }
    }


}
