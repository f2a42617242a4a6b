/*
 * Maps each row of the TIMETOINVOICE table into an immutable record linking a time entry to an
 * invoice, matter and user role, with its duration, rate and amount. ListAsync supplies the query
 * and hands the private Parser to LegacyParser, which turns reader rows into records. The debugger
 * display appends the three link ids to what the base record shows.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy
{
    internal record ActivityTimeToInvoice
        : LegacyRecord<long>
    {
        public required long? TimeEntryId { get; init; } // T к таблице TimeEntry
        public required long? InvoiceId { get; init; } // R к таблице Invoice (номер фактуры)
        public required long? MatterId { get; init; }
        public required long? UserRoleId { get; init; }
        public required TimeSpan Duration { get; init; }
        public required decimal Rate { get; init; }
        public required decimal Amount { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
            .Postfix
                .AddExpression(TimeEntryId, nameof(TimeEntryId))
                .Postfix
                .AddExpression(InvoiceId, nameof(InvoiceId))
                .Postfix
                .AddExpression(MatterId, nameof(MatterId));

        /// <summary>
        /// Reads each column by name from the current row. The four link ids each go through
        /// DefaultIsNull with 0, and Duration is read with the Full time span format.
        /// </summary>
        private static ActivityTimeToInvoice Parser(DataReaderParserContext Context) => new()
        {
            Id = Context.TryParseLong("ID"),
            TimeEntryId = Context.TryParseLong("TIME_ENTRY_ID").DefaultIsNull(0),
            InvoiceId = Context.TryParseLong("INVOICE_ID").DefaultIsNull(0),
            MatterId = Context.TryParseLong("MATTER_ID").DefaultIsNull(0),
            UserRoleId = Context.TryParseLong("USER_ROLE_ID").DefaultIsNull(0),
            Duration = Context.TryParseTimeSpan("ACTIVITY_TIME", TimeSpanFormat.Full),
            Rate = Context.TryParseDecimal("rate"),
            Amount = Context.TryParseDecimal("amount")
        };

        public static IAsyncEnumerable<ActivityTimeToInvoice> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // There is no filter, so the whole table is read.
            var sql = "select * from TIMETOINVOICE";
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
        }
    }
}
