/*
 * Reads every row of the legacy InvoiceRelatedTimeActivity link table and yields one record per
 * row, each linking a time activity to an invoice. ListAsync passes the query and Parser to
 * LegacyParser.ListAsync, which turns each row into a record through Parser.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;



namespace UniversalMigrator.Extract.Omega.Legacy
{
    /// <summary>
    /// A record is keyed by the (TimeActivityId, InvoiceId) pair rather than by either id alone.
    /// </summary>
    internal record InvoiceRelatedTimeActivity : LegacyRecord<(long TimeActivityId, long InvoiceId)>
    {
        public required long InvoiceId { get; init; }
        public required long TimeActivityId { get; init; }
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // InvoiceId is appended to the base debugger text as a named expression after the base
            // content.
            return base.GetDebuggerDisplayBuilder(Builder).Postfix.AddExpression(InvoiceId, nameof(InvoiceId));
        }
        private static InvoiceRelatedTimeActivity Parser(DataReaderParserContext Context)
        {
            // Ordinal 0 is TimeActivityId and ordinal 1 is InvoiceId, so this depends on the
            // column order of the query in ListAsync.
            var timeActivityId = Context.TryParseLong(0);
            var invoiceId = Context.TryParseLong(1);

            return new() 
            { 
                Id = (timeActivityId, invoiceId),
                InvoiceId = invoiceId,
                TimeActivityId = timeActivityId
            };
        }
        public static IAsyncEnumerable<InvoiceRelatedTimeActivity> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // The two columns must stay in this order for Parser to read them correctly.
            const string SQL_TEXT = 
"""
SELECT
    TimeActivityId
  , InvoiceId
FROM
    InvoiceRelatedTimeActivity

""";

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL_TEXT, Token);
        }
    }
}
