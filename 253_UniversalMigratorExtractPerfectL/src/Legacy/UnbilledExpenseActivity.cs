/*
 * Reads invoice entries of types 11 and 12 that have no owning invoice and are not historical,
 * billed or void. Each entry is tied to an expense activity on an invoice of company 'OLD' and
 * yielded as an UnbilledExpenseActivity record. ListAsync passes the query and the private Parser
 * to LegacyParser.ListAsync, and Parser maps each row.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal record UnbilledExpenseActivity : ExpenseActivity
{
    /// <summary>
    /// InvoiceCode is set to empty even though the query selects it. Billed is parsed from
    /// ISHISTORICAL, which the WHERE clause holds at 0, and the Actual pair comes from literal
    /// zeros in the query.
    /// </summary>
    private static UnbilledExpenseActivity Parser(DataReaderParserContext Context) => new()
    {
        Id                         = Context.EventId(),
        ExpenseActivityTemplateId  = Context.TryParseString(nameof(ExpenseActivityTemplateId), true),
        InvoiceCode                = String.Empty,
        ClientCode                 = Context.ClientCode(),
        MatterCode                 = Context.MatterCode(),
        Date                       = Context.TryParseDateTime(nameof(Date)),
        Description                = Context.Description(),
        Billable                   = true,
        Billed                     = Context.TryParseBool(nameof(Billed)),
        Actual_Units               = Context.TryParseDecimal(nameof(Actual_Units)),
        Actual_Total               = Context.TryParseDecimal(nameof(Actual_Total)),
        Billed_Units               = Context.TryParseDecimal(nameof(Billed_Units)),
        Billed_Total               = Context.TryParseDecimal(nameof(Billed_Total)),
    };

    public static IAsyncEnumerable<UnbilledExpenseActivity> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // An entry is tied to an activity by matching RELATEDDATE to the activity date and
        // RELATEDINTERNAL to the company code, '_', the activity id and the company code again, so
        // company C and activity 7 give C_7C. The total block sums every unowned type 11 or 12
        // entry with that key. Unlike the outer WHERE, it does not filter on the historical,
        // billed or void flags.
        var sql = @"  SELECT
      et.EXPENSEACTIVITYTEMPLATEID as { ExpenseActivityTemplateId },
      ie.ID as { EventId },
      iv.INVOICECODE as { InvoiceCode },
      ma.CLIENTCODE as { ClientCode },
      ma.MATTERCODE as { MatterCode },
      ie.DATE as { Date },
      ie.DESCRIPTION as { Description },
      0 as { Actual_Units },
      0 as { Actual_Total },
      ie.ISHISTORICAL as { Billed },
      total.UNITS as { Billed_Units },
      total.AMOUNT as { Billed_Total }
    FROM INVOICE iv
    INNER JOIN EXPENSEACTIVITY ea ON ea.OWNERINVOICE = iv.INVOICECODE AND iv.COMPANYCODE = ea.OWNERCOMPANY
    INNER JOIN EXPENSEACTIVITYTEMPLATE et ON et.ID = ea.EXPENSEACTIVITYTEMPLATE AND et.COMPANYCODE = ea.OWNERCOMPANY
    INNER JOIN MATTERACTIVITY ma ON ma.ID = ea.MATTERACTIVITY
    INNER JOIN INVOICEENTRY ie ON ie.OWNERINVOICE IS NULL AND ie.INVOICEENTRYTYPE IN(11, 12) AND ie.RELATEDDATE = ea.ACTIVITYDATE AND ie.RELATEDINTERNAL = concat(ie.COMPANYCODE, '_', ea.ID, ie.COMPANYCODE)
    OUTER APPLY (
        SELECT
            SUM(UNITS) as UNITS,
            SUM(TOTALAMOUNT) as AMOUNT
        FROM INVOICEENTRY ie
        WHERE ie.OWNERINVOICE IS NULL AND ie.INVOICEENTRYTYPE in (11, 12) AND ie.RELATEDINTERNAL = concat(ie.COMPANYCODE, '_', ea.ID, ie.COMPANYCODE)
    ) total
    WHERE ie.ISHISTORICAL = 0 AND ie.ISBILLED = 0 AND ie.ISVOID = 0
	    AND iv.COMPANYCODE = 'OLD'
";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
