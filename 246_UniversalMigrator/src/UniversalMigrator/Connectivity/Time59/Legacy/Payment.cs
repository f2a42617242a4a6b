/*
 * Reads payment rows through LegacyParser.ListAsync, which receives the private Parser as its
 * per-row callback and yields one immutable Payment per row. Parser first maps the numeric type
 * code to a PaymentType, then fills every required property from the reader context.
 */
namespace UniversalMigrator.Connectivity.Time59.Legacy
{
    using global::System.Data;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Legacy;

    /// <summary>
    /// Id is inherited from LegacyRecord&lt;long&gt; and is set by Parser alongside the members
    /// declared here.
    /// </summary>
    public record Payment : LegacyRecord<long>
    {
        public required long UserId { get; init; }

        public required long ContactId { get; init; }

        public required PaymentType Type { get; init; }

        public required global::System.DateTime Date { get; init; }

        public required string ReferenceCode { get; init; }

        public required decimal Amount { get; init; }

        public required decimal Amount_Unapplied { get; init; }

        public required decimal Amount_Refund { get; init; }

        public required decimal Amount_Disbursement { get; init; }

        public required long Timestamp { get; init; }

        /// <summary>
        /// Appends ReferenceCode after whatever the base builder already shows.
        /// </summary>
        public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(ReferenceCode);

        private static Payment Parser(global::System.Data.DataReaderParserContext Context)
        {
            // The codes are not in numeric order: for example, 8 gives Payment_WireTransfer and 9
            // gives Trust_Disbursement. Any code not listed, such as 0 or 15, falls to Unknown
            // instead of throwing.
            var x = Context.TryParseLong("52") switch
            {
                1 => PaymentType.Payment_Check,
                2 => PaymentType.Payment_CreditCard,
                3 => PaymentType.Payment_Cash,
                8 => PaymentType.Payment_WireTransfer,
                10 => PaymentType.Payment_LawPay,
                6 => PaymentType.Trust_Check,
                11 => PaymentType.Trust_CreditCard,
                12 => PaymentType.Trust_Cash,
                13 => PaymentType.Trust_WireTransfer,
                14 => PaymentType.Trust_LawPay,
                9 => PaymentType.Trust_Disbursement,
                7 => PaymentType.ApplyTrustToInvoice,
                4 => PaymentType.ApplyCreditToInvoice,
                5 => PaymentType.WriteOff,
                _ => PaymentType.Unknown,
            };

            // Every member is required, so a new property on this record will not compile until it
            // is assigned here. Amount_Disbursement reads key "58" and Amount_Refund reads "59",
            // the same keys PaymentAllocation uses.
            return new Payment
            {
                Id = Context.TryParseLong("0"),
                Type = x,
                UserId = Context.TryParseLong("17"),
                ContactId = Context.TryParseLong("16"),
                ReferenceCode = Context.TryParseString("54", true),
                Date = Context.TryParseDateTime("55"),
                Amount = Context.TryParseDecimal("56"),
                Amount_Unapplied = Context.TryParseDecimal("57"),
                Amount_Disbursement = Context.TryParseDecimal("58"),
                Amount_Refund = Context.TryParseDecimal("59"),
                Timestamp = Context.TryParseLong("38")
            };
        }

        public static global::System.Collections.Generic.IAsyncEnumerable<Payment> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, global::System.Threading.CancellationToken Token = default)
        {
            var x = "6001";
            // Hands this key, Parser and the caller's token to the shared LegacyParser. The same
            // key string appears in the other record readers in this namespace.
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, x, Token);
        }
    }
}
