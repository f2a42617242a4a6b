/*
 * Maps rows of the legacy ca_invoice_payment table into InvoicePayment records, which take
 * ReferenceCode, Description and the audit fields from the Category base. ListAsync sends a fixed
 * SELECT and Parser to LegacyParser.ListAsync, which does the row-by-row mapping.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal record InvoicePayment : Category
{
    public required long ActivityTypeId { get; init; }
    public required long StatusId { get; init; }
    public required long BankAccountId { get; init; }
    public required DateTime? CheckDate { get; init; }
    public required string CheckNumber { get; init; }
    public required decimal Amount { get; init; }

    /// <summary>
    /// Reads each column by the name the SELECT produces. Aliased columns are read through nameof,
    /// and the unaliased payment columns, such as entry_Payment_CheckNo, by their raw source names.
    /// Renaming a property or dropping an alias breaks the lookup unless both sides change
    /// together. Base-class fields go through the context's ReferenceCode and Description helpers
    /// rather than the generic TryParse calls.
    /// </summary>
    protected static new InvoicePayment Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(nameof(Id)),
        ActivityTypeId = Context.TryParseLong(nameof(ActivityTypeId)),
        StatusId = Context.TryParseLong(nameof(StatusId)),
        BankAccountId = Context.TryParseLong("entry_Payment_Bank_Acct_ID"),
        CheckDate = Context.TryParseDateTime("entry_Payment_CheckDate").OldIsNull(default(DateTime?)),
        CheckNumber = Context.TryParseString("entry_Payment_CheckNo", true)!,
        Amount = Context.TryParseDecimal("entry_Payment_Amount"),
        ReferenceCode = Context.ReferenceCode("entry_Payment_DocumentNumber"),
        Description = Context.Description(nameof(Description)),
        Created_At = Context.Created_At(nameof(Created_At)),
        Updated_At = Context.Updated_At(nameof(Updated_At)),
        Created_By = Context.Created_By("CreatedById"),
        Updated_By = Context.Updated_By("UpdatedById")
    };

    public static IAsyncEnumerable<InvoicePayment> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        // Only some columns are aliased: the bank account, check and amount columns keep their
        // source names because Parser asks for them that way. entry_Payment_AccountType is exposed
        // as ActivityTypeId.
        const string SQL = """
                           SELECT
                               "entry_Payment_ID" AS "Id",
                               "entry_Payment_AccountType" AS "ActivityTypeId",
                               "entry_Payment_Status" AS "StatusId",
                               "entry_Payment_Bank_Acct_ID",
                               "entry_Payment_CheckDate",
                               "entry_Payment_CheckNo",
                               "entry_Payment_Amount",
                               "entry_Payment_DocumentNumber",
                               "entry_Payment_Notes" AS "Description",
                               "createdAt" AS "Created_At",
                               "updatedAt" AS "Updated_At",
                               "createdById" AS "CreatedById",
                               "updatedById" AS "UpdatedById"
                           FROM
                               "ca_invoice_payment"
                           """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
