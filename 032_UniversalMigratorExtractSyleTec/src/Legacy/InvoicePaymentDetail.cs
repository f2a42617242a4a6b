/*
 * Maps rows of ca_invoice_payment_detail into InvoicePaymentDetail records, each linking an amount
 * to a payment, an invoice, a GL category, an office and a department by ID. ListAsync passes a
 * fixed SELECT and Parser to LegacyParser.ListAsync. Unlike the invoice and payment records, these
 * rows select and set no audit columns.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal record InvoicePaymentDetail : LegacyRecord<long>
{
    public required long? GlCategoryId { get; init; }
    public required long? OfficeId { get; init; }
    public required long? DepartmentId { get; init; }
    public required long? InvoiceId { get; init; }
    public required long? PaymentId { get; init; }
    public required decimal? Amount { get; init; }
    public required string Description { get; init; }

    /// <summary>
    /// Every reference ID is nullable, so a row may lack any of its links. Only Id and Description
    /// come through aliases. The rest are read by their raw column names, and the source column
    /// entry_Payment_Detail_Program_ID fills DepartmentId.
    /// </summary>
    protected static InvoicePaymentDetail Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(nameof(Id)),
        GlCategoryId = Context.TryParseLong("entry_Payment_Detail_GLCategory_ID"),
        OfficeId = Context.TryParseLong("entry_Payment_Detail_Office_ID"),
        DepartmentId = Context.TryParseLong("entry_Payment_Detail_Program_ID"),
        InvoiceId = Context.TryParseLong("entry_Payment_Detail_Invoice_ID"),
        PaymentId = Context.TryParseLong("entry_Payment_Detail_Payment_ID"),
        Amount = Context.TryParseDecimal("entry_Payment_Detail_Amount"),
        Description = Context.TryParseString(nameof(Description), true)!
    };

    public static IAsyncEnumerable<InvoicePaymentDetail> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        // A column added here must also be read in Parser; otherwise it is fetched and then
        // ignored.
        const string SQL = """
                           SELECT
                               "entry_Payment_Detail_ID" AS "Id",
                               "entry_Payment_Detail_GLCategory_ID",
                               "entry_Payment_Detail_Office_ID",
                               "entry_Payment_Detail_Program_ID",
                               "entry_Payment_Detail_Invoice_ID",
                               "entry_Payment_Detail_Payment_ID",
                               "entry_Payment_Detail_Amount",
                               "entry_Payment_Detail_Notes" AS "Description"
                           FROM
                               "ca_invoice_payment_detail"
                           """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
