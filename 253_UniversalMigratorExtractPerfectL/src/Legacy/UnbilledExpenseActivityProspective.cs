/*
 * Reads the same unowned, unbilled type 11 and 12 entries as the unbilled query, but for invoices
 * of company 'NEW'. It yields them as UnbilledExpenseActivityProspective records through
 * LegacyParser.ListAsync with the private Parser.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal record UnbilledExpenseActivityProspective : ExpenseActivity
{
    /// <summary>
    /// The query selects no Actual columns, so the Actual pair is read from the Billed_Units and
    /// Billed_Total columns and always equals the Billed pair. Billed is fixed at false, and
    /// InvoiceCode is left empty.
    /// </summary>
    private static UnbilledExpenseActivityProspective Parser(DataReaderParserContext Context) => new()
    {
        Id                         = Context.EventId(),
        ExpenseActivityTemplateId  = Context.TryParseString(nameof(ExpenseActivityTemplateId), true),
        InvoiceCode                = String.Empty,
        ClientCode                 = Context.ClientCode(),
        MatterCode                 = Context.MatterCode(),
        Date                       = Context.TryParseDateTime(nameof(Date)),
        Description                = Context.Description(),
        Billable                   = true,
        Billed                     = false,
        Actual_Units               = Context.TryParseDecimal(nameof(Billed_Units)),
        Actual_Total               = Context.TryParseDecimal(nameof(Billed_Total)),
        Billed_Units               = Context.TryParseDecimal(nameof(Billed_Units)),
        Billed_Total               = Context.TryParseDecimal(nameof(Billed_Total)),
    };

    public static IAsyncEnumerable<UnbilledExpenseActivityProspective> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // CROSS APPLY keeps the same rows that OUTER APPLY would, because an aggregate without
        // GROUP BY returns one row even when no entry matches, and both sums are then NULL. The
        // entry key is the company code, '_', the activity id and the company code again. The sums
        // ignore the historical, billed and void flags that the outer WHERE applies.
        var sql = @"  SELECT
      et.EXPENSEACTIVITYTEMPLATEID as { ExpenseActivityTemplateId },
      ie.ID as { EventId },
      iv.INVOICECODE as { InvoiceCode },
      ma.CLIENTCODE as { ClientCode },
      ma.MATTERCODE as { MatterCode },
      ie.DATE as { Date },
      ie.DESCRIPTION as { Description },
      total.UNITS as { Billed_Units },
      total.AMOUNT as { Billed_Total }
    FROM INVOICE iv
    INNER JOIN EXPENSEACTIVITY ea ON ea.OWNERINVOICE = iv.INVOICECODE AND iv.COMPANYCODE = ea.OWNERCOMPANY
    INNER JOIN EXPENSEACTIVITYTEMPLATE et ON et.ID = ea.EXPENSEACTIVITYTEMPLATE AND et.COMPANYCODE = ea.OWNERCOMPANY
    INNER JOIN MATTERACTIVITY ma ON ma.ID = ea.MATTERACTIVITY
    INNER JOIN INVOICEENTRY ie ON ie.OWNERINVOICE IS NULL AND ie.INVOICEENTRYTYPE IN(11, 12) AND ie.RELATEDDATE = ea.ACTIVITYDATE AND ie.RELATEDINTERNAL = concat(ie.COMPANYCODE, '_', ea.ID, ie.COMPANYCODE)
    CROSS APPLY (
        SELECT
            SUM(UNITS) as UNITS,
            SUM(TOTALAMOUNT) as AMOUNT
        FROM INVOICEENTRY ie
        WHERE ie.OWNERINVOICE IS NULL AND ie.INVOICEENTRYTYPE in (11, 12) AND ie.RELATEDINTERNAL = concat(ie.COMPANYCODE, '_', ea.ID, ie.COMPANYCODE)
    ) total
    WHERE ie.ISHISTORICAL = 0 AND ie.ISBILLED = 0 AND ie.ISVOID = 0
	    AND iv.COMPANYCODE = 'NEW'
";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
