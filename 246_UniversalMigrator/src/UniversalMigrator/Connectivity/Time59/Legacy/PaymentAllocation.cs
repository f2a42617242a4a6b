/*
 * Reads allocation rows through LegacyParser.ListAsync, with the private Parser as the row
 * callback, producing one PaymentAllocation per row that ties a payment to an optional invoice.
 * Parser maps the action code first, then fills the required properties, passing InvoiceId through
 * ZeroIsNull and TransactionDate through OldIsNull.
 */
namespace UniversalMigrator.Connectivity.Time59.Legacy
{
    using global::System.Data;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Legacy;

    public record PaymentAllocation : LegacyRecord<long>
    {
        public required long PaymentId { get; init; }

        /// <summary>
        /// Nullable because Parser passes the raw value through ZeroIsNull before assigning it.
        /// </summary>
        public required long? InvoiceId { get; init; }

        public required decimal Amount_Applied { get; init; }

        public required decimal Amount_Refund { get; init; }

        public required decimal Amount_Disbursement { get; init; }

        public required global::System.DateTime Date { get; init; }

        public required string ReferenceCode { get; init; }

        /// <summary>
        /// Nullable because Parser passes the raw value through OldIsNull; Date above stays
        /// non-nullable.
        /// </summary>
        public required global::System.DateTime? TransactionDate { get; init; }

        public required long Timestamp { get; init; }

        public required PaymentDetailAction Action { get; init; }

        public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(ReferenceCode);

        private static PaymentAllocation Parser(global::System.Data.DataReaderParserContext Context)
        {
            // Only codes 0 and 1 are recognised; any other code, for example 2, becomes Unknown.
            var x = Context.TryParseLong("67") switch
            {
                0 => PaymentDetailAction.Payment,
                1 => PaymentDetailAction.Refund,
                _ => PaymentDetailAction.Unknown
            };

            return new PaymentAllocation
            {
                Id = Context.TryParseLong("68"),
                PaymentId = Context.TryParseLong("0"),
                InvoiceId = Context.TryParseLong("40").ZeroIsNull(),
                Action = x,
                Amount_Applied = Context.TryParseDecimal("69"),
                Amount_Disbursement = Context.TryParseDecimal("58"),
                Amount_Refund = Context.TryParseDecimal("59"),
                Date = Context.TryParseDateTime("70"),
                ReferenceCode = Context.TryParseString("71", true),
                TransactionDate = Context.TryParseDateTime("72").OldIsNull(),
                Timestamp = Context.TryParseLong("38")
            };
        }

        public static global::System.Collections.Generic.IAsyncEnumerable<PaymentAllocation> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, global::System.Threading.CancellationToken Token = default)
        {
            var x = "6001";
            // Uses the same key string and shared LegacyParser call as the other record readers
            // here, with this type's Parser.
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, x, Token);
        }
    }
}
