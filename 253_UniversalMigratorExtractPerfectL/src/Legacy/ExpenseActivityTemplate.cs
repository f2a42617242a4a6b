/*
 * Lists expense activity templates of company 'NEW' and maps each row to an
 * ExpenseActivityTemplate keyed by its template id. It does this by passing the query and the
 * private Parser to LegacyParser.ListAsync.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal partial record ExpenseActivityTemplate : LegacyRecord<String>
{
    public required String DisplayNumber { get; init; }

    public required String Subject { get; init; }

    public required Decimal? UnitPrice { get; init; }

    public required String UnitName { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    private static ExpenseActivityTemplate Parser(DataReaderParserContext Context)
    {
        // The template id serves as both Id and DisplayNumber. Subject comes from the Name column,
        // which joins the id and the company code, so a template X gives the Subject X-NEW.
        var displayName = Context.TryParseString("DisplayNumber", false);

        return new ExpenseActivityTemplate
        {
            Id          = displayName,
            DisplayNumber = displayName,
            Subject     = Context.Name(),
            UnitPrice   = Context.TryParseDecimal(nameof(UnitPrice)).ZeroIsNull(),
            UnitName    = Context.TryParseString(nameof(UnitName), true)
        };
    }

    public static IAsyncEnumerable<ExpenseActivityTemplate> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Unlike the activity queries, the aliases here are plain names without braces, and they
        // must match the column names Parser reads.
        var sql = @"SELECT et.ExpenseActivityTemplateId as DisplayNumber, CONCAT(et.ExpenseActivityTemplateId, '-', et.COMPANYCODE) AS Name, et.UnitPrice, UnitName
            FROM ExpenseActivityTemplate et
            WHERE et.COMPANYCODE = 'NEW'";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
