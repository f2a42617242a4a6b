/*
 * Reads expense activities attached to invoices of company 'OLD' from a legacy database and yields
 * them as BilledExpenseActivity records. ListAsync builds one SQL query whose braced column
 * aliases carry the same names the record's properties use. It then hands the query and the
 * private Parser to LegacyParser.ListAsync, which returns the async stream. Parser runs once per
 * result row and maps its columns onto the required properties declared by ExpenseActivity.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal record BilledExpenseActivity : ExpenseActivity
{
    /// <summary>
    /// Billed is derived rather than read from a column: a row whose invoice code is empty gives
    /// Billed false, and any other code gives true. Billable is set to true for every row.
    /// </summary>
    private static BilledExpenseActivity Parser(DataReaderParserContext Context) => new()
    {
        Id                         = Context.EventId(),
        ExpenseActivityTemplateId  = Context.TryParseString(nameof(ExpenseActivityTemplateId), false),
        InvoiceCode                = Context.InvoiceCode(),
        ClientCode                 = Context.ClientCode(),
        MatterCode                 = Context.MatterCode(),
        Date                       = Context.TryParseDateTime(nameof(Date)),
        Description                = Context.Description(),
        Billable                   = true,
        Billed                     = Context.InvoiceCode().Length > 0,
        Actual_Units               = Context.TryParseDecimal(nameof(Actual_Units)),
        Actual_Total               = Context.TryParseDecimal(nameof(Actual_Total)),
        Billed_Units               = Context.TryParseDecimal(nameof(Billed_Units)),
        Billed_Total               = Context.TryParseDecimal(nameof(Billed_Total)),
    };

    public static IAsyncEnumerable<BilledExpenseActivity> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // EXPENSEACTIVITY and INVOICEENTRY meet only through the invoice, so each row pairs one
        // expense activity with one type 11 or 12 entry of that invoice. Both APPLY blocks sum per
        // owning invoice, so every row of one invoice carries the same totals. Block b counts only
        // entries whose ENTRYTYPE1 or ENTRYTYPE3 is '0', while total counts every type 6, 11 or 12
        // entry.
        var sql = @"  SELECT
      et.EXPENSEACTIVITYTEMPLATEID as { ExpenseActivityTemplateId },
      ie.ID as { EventId },
      iv.INVOICECODE as { InvoiceCode },
      ma.CLIENTCODE as { ClientCode },
      ma.MATTERCODE as { MatterCode },
      ie.DATE as { Date },
      ie.DESCRIPTION as { Description },
      total.UNITS as { Actual_Units },
      total.AMOUNT as { Actual_Total },
      b.UNITS as { Billed_Units },
      b.AMOUNT as { Billed_Total }
    FROM INVOICE iv
    INNER JOIN EXPENSEACTIVITY ea ON ea.OWNERINVOICE = iv.INVOICECODE AND iv.COMPANYCODE = ea.OWNERCOMPANY
    INNER JOIN EXPENSEACTIVITYTEMPLATE et ON et.ID = ea.EXPENSEACTIVITYTEMPLATE AND et.COMPANYCODE = ea.OWNERCOMPANY
    INNER JOIN MATTERACTIVITY ma ON ma.ID = ea.MATTERACTIVITY
    INNER JOIN INVOICEENTRY ie ON ie.OWNERINVOICE = iv.INVOICECODE AND ie.INVOICEENTRYTYPE IN(11, 12)
    OUTER APPLY (
        SELECT
            SUM(UNITS) as UNITS,
            SUM(TOTALAMOUNT) as AMOUNT
        FROM INVOICEENTRY ie
        WHERE ie.OWNERINVOICE = ea.OWNERINVOICE
            AND (ie.ENTRYTYPE1 = '0' OR ie.ENTRYTYPE3 = '0')
            AND ie.INVOICEENTRYTYPE IN (6, 11, 12)
    ) b
    OUTER APPLY (
        SELECT
            SUM(UNITS) as UNITS,
            SUM(TOTALAMOUNT) as AMOUNT
        FROM INVOICEENTRY ie
        WHERE ie.OWNERINVOICE = ea.OWNERINVOICE
            AND ie.INVOICEENTRYTYPE IN (6, 11, 12)
    ) total
    WHERE (ie.INVOICEENTRYTYPE IN (11,12) OR (ie.INVOICEENTRYTYPE = 6 AND ie.INVOICEENTRYTYPEINTERNAL = 'ExpenseActivity'))
        AND iv.COMPANYCODE = 'OLD'
";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
