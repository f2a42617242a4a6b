/*
 * Reads every row of [Tabs3].[BillingHistory_Expense] as an ActivityExpense_Unbilled record.
 * ListAsync builds the SELECT and passes it with Parser to LegacyParser.ListAsync, which returns
 * the records as an async stream. Parser builds one immutable record per data row.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Tabs3Billing.Legacy;

/// <summary>
/// Tabs3.BillingHistory_Expense (unbilled)
/// </summary>
/// <remarks>
/// <see cref="Record"/> is already immutable, because of init-only setter and ctor
/// </remarks>
internal record ActivityExpense_Unbilled : ActivityExpense_Abstract
{
    #region Equality

    /// <summary>
    /// Returning this exact type makes record equality treat an instance as unequal to a record of
    /// any other type that holds the same values.
    /// </summary>
    protected override Type EqualityContract => typeof(ActivityExpense_Unbilled);

    #endregion

    #region Parser

    /// <summary>
    /// Maps columns by name: Charge becomes Rate, Amount becomes Units and Charged_Amount becomes
    /// Amount, unlike the time parsers, which read the Amount column as a duration. InvoiceId is
    /// null for every row, and no bill-number column is read.
    /// </summary>
    private static ActivityExpense_Unbilled Parser(DataReaderParserContext Context)
    {
        return new ActivityExpense_Unbilled()
        {
            Id = Context.TryParseLong(("BinID")),
            MatterId = Context.TryParseString(("CaseID"), /*nullable: */ true),
            ReferenceNumber = Context.TryParseLong(("Reference_No")),
            UserId = Context.TryParseString("EnterInitials", /*nullable: */ true),
            TimeKeeper = Context.TryParseLong("Cashier").ZeroIsNull(),
            Description = Context.TryParseString("Description", /*nullable: */ true),
            Rate = Context.TryParseDecimal("Charge"),
            Units = Context.TryParseDecimal("Amount"),
            Amount = Context.TryParseDecimal("Charged_Amount"),
            Date_Local = Context.TryParseDateTime("AmountDate"),
            Created_At_Local = Context.TryParseDateTime("TimeStamp"),
            InvoiceId = null,

            ActivityTemplateCode = Context.TryParseLong("CodeID").DefaultIsNull(0),
            Activity_ActivityTagCode = Context.TryParseString("TCode", /*nullable: */ true),
            Phase_ActivityTagCode = Context.TryParseString("Phase", /*nullable: */ true),
            BillingMethod = ActivityBillingMethods.Parse(Context.TryParseLong("Expense_Type")),
        };
    }

    public static IAsyncEnumerable<ActivityExpense_Unbilled> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Each column Parser reads must appear in this SELECT under the same name, so adding a
        // field means changing both places.
        var sql = /* language=sql */
            """
            SELECT
                [BinID],
                [CaseID],
                [Reference_No],
                [EnterInitials],
                [Cashier],
                [Description],
                [Charge],
                [Amount],
                [Charged_Amount],
                [AmountDate],
                [TimeStamp],
                [CodeID],
                [TCode],
                [Phase],
                [Expense_Type]
                FROM [Tabs3].[BillingHistory_Expense]
            """;

        // The query and Parser travel together, so every row the query returns is turned into a
        // record by Parser.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }

    #endregion
}
