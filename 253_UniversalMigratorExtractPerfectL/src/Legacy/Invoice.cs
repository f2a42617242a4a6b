using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal record Invoice : LegacyRecord<String>
{
    public required String DisplayNumber { get; init; }

    public required String ClientCode { get; init; }

    public required String MatterCode { get; init; }

    public required DateTime Created_At { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(DisplayNumber);

    private static Invoice Parser(DataReaderParserContext Context)
    {
        // The invoice code becomes the record Id. The readable number is kept apart in
        // DisplayNumber.
        var invoiceCode = Context.InvoiceCode();

        return new Invoice
        {
            Id              = invoiceCode,
            DisplayNumber   = Context.TryParseString("DisplayNumber", true),
            ClientCode      = Context.ClientCode(),
            MatterCode      = Context.MatterCode(),
            Created_At      = Context.TryParseDateTime(nameof(Created_At)),
        };
    }

    public static IAsyncEnumerable<Invoice> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The derived table finds, for each owning invoice, the latest date of an expense activity
        // joined to its entries. The outer WHERE keeps an invoice only when it was created before
        // that date. For example, an invoice created on 1 March with activity up to 5 March is
        // kept. The join to EXPENSEACTIVITY yields one row per activity, and DISTINCT folds these
        // rows back into one per invoice.
        var sql = @"  SELECT DISTINCT
      iv.INVOICECODE as { InvoiceCode },
      iv.DISPLAYNUMBER as { DisplayNumber },
      ma.CLIENTCODE as { ClientCode },
      ma.MATTERCODE as { MatterCode },
      iv.DATECREATED as { Created_At }
    FROM INVOICE iv
    INNER JOIN (SELECT iv.OWNERINVOICE, MAX(ea.ACTIVITYDATE) as ACTIVITYDATE FROM INVOICEENTRY iv INNER JOIN EXPENSEACTIVITY ea ON iv.INVOICECODE = ea.INVOICECODE GROUP BY iv.OWNERINVOICE) newiv ON newiv.OWNERINVOICE = iv.INVOICECODE
    INNER JOIN EXPENSEACTIVITY ea ON ea.INVOICECODE = iv.INVOICECODE AND iv.COMPANYCODE = ea.COMPANYCODE
    INNER JOIN MATTERACTIVITY ma ON ma.ID = ea.MATTERACTIVITY
    WHERE iv.COMPANYCODE = 'NEW'
        AND iv.DATECREATED < newiv.ACTIVITYDATE
";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
