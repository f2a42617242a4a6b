/*
 * Turns a numeric transaction category into an ArTransactionType and builds
 * ArTransaction_InvoicePayment records from reader rows. Parser reads the category through the
 * TryParseArTransactionType extension, which defaults to the TransactionCategory key, and
 * ListAsync passes Parser with the SelectAll query to LegacyParser.
 */
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dravonix.Legacy
{
    internal static class ArTransactionTypes
    {
        /// <summary>
        /// Only 0, 1 and 2 are mapped; any other value, e.g. 3 or -1, becomes Unknown rather than
        /// throwing.
        /// </summary>
        public static ArTransactionType From(long Input)
            => Input switch
            {
                0 => ArTransactionType.Expense,
                1 => ArTransactionType.Cost,
                2 => ArTransactionType.Payment,
                _ => ArTransactionType.Unknown
            };

        /// <summary>
        /// As an extension on the reader context, it lets callers pass a different key through
        /// Column; the value goes through TryParseLong and then From.
        /// </summary>
        public static ArTransactionType TryParseArTransactionType(this DataReaderParserContext Context, string Column = "TransactionCategory")
            => From(Context.TryParseLong(Column));
    }

    internal record ArTransaction_InvoicePayment : ArTransaction
    {
        /// <summary>
        /// The new modifier hides the inherited static Parser, so the unqualified Parser in
        /// ListAsync below binds to this one and yields this derived type.
        /// </summary>
        public static new ArTransaction_InvoicePayment Parser(DataReaderParserContext Context)
        {
            var type = Context.TryParseArTransactionType();
            return new ArTransaction_InvoicePayment()
            {
                Id = Context.Oid(), // CREATE_TIME
                ClientId = Context.ClientOid(), // AR_CLIENT_OBJ
                MatterId = Context.CaseOid(), // AR_CASE_OBJ
                UserId = Context.PersonOid(), // AR_BIL_RESOURCE_OBJ

                AllocationGroupId = Context.TryParseLong("LSC_OBJ").ZeroIsNull(), // LSC_OBJ
                ArTransactionCategoryId = Context.Code(), // AR_TRANS_CATEGORY_OBJ
                Date = Context.TryParseDateTime(nameof(ArTransaction.Date)), // TRANS_DATE
                Status = Context.TryParseLong("STATUS"), // STATUS
                Amount = Context.TryParseDecimal(nameof(ArTransaction.Amount)), // AR_TRANS_TOTAL
                Notes = Context.Notes(), // TRANS_NOTE
                CheckNumber = Context.TryParseString(nameof(ArTransaction.CheckNumber)), // RECEIPT_CHECK_NUMBER
                ReceivedFrom = Context.TryParseString(nameof(ArTransaction.ReceivedFrom)), // RECEIPT_RECEIVED_FROM

                Type = type, // TRANSACTION_CATEGORY
            };
        }

        public static IAsyncEnumerable<ArTransaction_InvoicePayment> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var Query = ArTransaction_InvoicePaymentExtractionRules.SelectAll;
            return LegacyParser.ListAsync<ArTransaction_InvoicePayment>(ConnectionString, ConnectionType, Parser, Query, Token);
        }

        /// <summary>
        /// Prints with this type's own name; the member text comes from the inherited PrintMembers,
        /// since none is overridden here.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append(nameof(ArTransaction_InvoicePayment));
            builder.Append(" { ");
            if (PrintMembers(builder))
                builder.Append(' ');
            builder.Append('}');
            return builder.ToString();
        }
    }
}
