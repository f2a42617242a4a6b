/*
 * Maps each row of the expense query onto an immutable ExpenseActivity record and returns the
 * records as an async sequence. ListAsync passes the query text and the private Parser delegate to
 * LegacyParser.ListAsync, which supplies a DataReaderParserContext for each row. Parser converts
 * each column to a typed value: enumerations for Type and Status, decimals for the billing amounts
 * and nullable longs for the linked ids.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Legacy;

record ExpenseActivity : LegacyRecord<Int64>
{
    public required ExpenseActivityType Type
    {
        get;
        init;
    }

    public required ActivityStatus Status
    {
        get;
        init;
    }

    public required String? ExpenseActivityTemplateId
    {
        get;
        init;
    }

    public required Int64? Matter_Id
    {
        get;
        init;
    }

    public required Int64? Note_Id
    {
        get;
        init;
    }

    public required Int64? Invoice_Id
    {
        get;
        init;
    }

    /// <summary>
    /// Date is non-nullable, unlike Updated_At, so every record carries a parsed date.
    /// </summary>
    public required DateTime Date
    {
        get;
        init;
    }

    /// <summary>
    /// Units and totals are held separately for the amount still to bill and the amount already
    /// billed.
    /// </summary>
    public required Decimal ToBill_Units
    {
        get;
        init;
    }

    public required Decimal ToBill_Total
    {
        get;
        init;
    }

    public required Decimal Billed_Units
    {
        get;
        init;
    }

    public required Decimal Billed_Total
    {
        get;
        init;
    }

    public required Int64? Created_By
    {
        get;
        init;
    }

    public required DateTime? Updated_At
    {
        get;
        init;
    }

    /// <summary>
    /// Adds the expense type and the billed total after the base record's debugger text.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Type)
        .Data.Add(Billed_Total);

    /// <summary>
    /// Matter_Id is read through the context's Matter_Id helper rather than TryParseLong,
    /// Updated_At through Last_Modified, and Invoice_Id is the only field passed through ZeroIsNull
    /// after parsing; the initializer order does not matter because each assignment reads its own
    /// column.
    /// </summary>
    static ExpenseActivity Parser(DataReaderParserContext Context) => new()
        {
                    Id = Context.TryParseLong(General.ID),
            Type = Context.TryParseExpenseActivityType(Expense.Type),
            Status = Context.TryParseActivityStatus(Expense.Status),
            ExpenseActivityTemplateId = Context.TryParseString(Expense.Activity_Template_ID, true),
            Matter_Id = Context.Matter_Id(Expense.Activity.Matter.ID),
            Note_Id = Context.TryParseLong(Expense.Report_Note_ID),
            Invoice_Id = Context.TryParseLong(Expense.Invoice_ID).ZeroIsNull(),
            Date = Context.TryParseDateTime(Expense.Date),
            ToBill_Total = Context.TryParseDecimal(Expense.To_Bill_Total),
            Billed_Total = Context.TryParseDecimal(Expense.Billed_Total),
            ToBill_Units = Context.TryParseDecimal(Expense.To_Bill_Units),
            Billed_Units = Context.TryParseDecimal(Expense.Billed_Units),
            Created_By = Context.TryParseLong(Expense.Created_By),
            Updated_At = Context.Last_Modified(Expense.Updated_At)
        };

    public static IAsyncEnumerable<ExpenseActivity> ListAsync
        (String ConnectionString,
         DatabaseConnectionType ConnectionType,
         CancellationToken Token = default)
    {
        String query = Expense.Select;

        // Unlike DocumentFileVersion, this list goes through LegacyParser.ListAsync rather than
        // TryListAsync, and the sequence is returned directly without being awaited here.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
