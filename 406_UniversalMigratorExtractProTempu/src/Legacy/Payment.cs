/*
 * Payments are read from a legacy query, each keyed by a pair of Int64 values and holding an
 * invoice reference and an amount. ListAsync passes the Payment_zxpy query text and the private
 * Parser to LegacyParser.ListAsync.
 */
namespace UniversalMigrator.Extract.ProTempus.Legacy
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Legacy;
    
    internal record Payment : LegacyRecord<(Int64 MasterId, Int64 ContactId)>
    {
        public required Int64 InvoiceId { get; init; }

        public required Decimal PaymentAmount { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            DisplayBuilder Output = base.GetDebuggerDisplayBuilder(Builder);

            // The amount is shown as data, and the invoice id is appended after it through
            // AddExpression rather than Add.
            Output = Output.Data.Add(this.PaymentAmount);
            Output = Output.Postfix.AddExpression(this.InvoiceId);
            return Output;
        }

        private static Payment Parser(DataReaderParserContext Context)
        {
            // MasterId and ContactId are read before the initializer so they can form the
            // composite Id, for example (12, 7) for master 12 and contact 7.
            Int64 MasterId = Context.TryParseLong("MasterId");
            Int64 ContactId = Context.TryParseLong("ContactId");
            
            Payment Output = new Payment
            {
                Id = (MasterId, ContactId),
                InvoiceId = Context.TryParseLong("InvoiceId"),
                PaymentAmount = Context.TryParseDecimal("PaymentAmount"),
            };

            return Output;
        }

        public static IAsyncEnumerable<Payment> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            String SqlQuery = Payment_zxpy.SqlQuery;

            return LegacyParser.ListAsync<Payment>(ConnectionString, ConnectionType, Parser, SqlQuery, Token);
        }
    }
}
