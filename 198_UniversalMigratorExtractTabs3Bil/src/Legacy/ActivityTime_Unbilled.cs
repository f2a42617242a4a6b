/*
 * Reads time entries from [Tabs3].[BillingHistory_Time] and [Tabs3].[BillingHistory_TimeAbacus] as
 * ActivityTime_Unbilled records. The query and Parser mirror ActivityTime_Billed, except that
 * Activity_BillNumber is neither selected nor read and InvoiceId is set to null. ListAsync hands
 * both to LegacyParser.ListAsync, which yields one record per row.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Tabs3Billing.Legacy;

/// <summary>
/// Tabs3.BillingHistory_Time[Abacus] (unbilled)
/// </summary>
/// <remarks>
/// <see cref="Record"/> is already immutable, because of init-only setter and ctor
/// </remarks>
internal record ActivityTime_Unbilled : ActivityTime_Abstract
{
    #region Equality

    /// <summary>
    /// Makes an unbilled record unequal to a billed one holding identical values, because record
    /// equality compares this contract first.
    /// </summary>
    protected override Type EqualityContract => typeof(ActivityTime_Unbilled);

    #endregion

    #region Parser

    /// <summary>
    /// Duration comes from the Amount column read with seconds as the unit, so 90 would mean 1
    /// minute 30 seconds. The money itself comes from Charged_Amount and the rate from Charge.
    /// </summary>
    private static ActivityTime_Unbilled Parser(DataReaderParserContext Context)
    {
        return new ActivityTime_Unbilled()
        {
            Id = Context.TryParseLong(("BinID")),
            MatterId = Context.TryParseString(("CaseID"), /*nullable: */ true),
            ReferenceNumber = Context.TryParseLong(("Reference_No")),
            UserId = Context.TryParseString("EnterInitials", /*nullable: */ true),
            TimeKeeper = Context.TryParseLong("Cashier").ZeroIsNull(),
            Description = Context.TryParseString("Description", /*nullable: */ true),
            Amount = Context.TryParseDecimal("Charged_Amount"),
            Rate = Context.TryParseDecimal("Charge"),
            Duration = Context.TryParseTimeSpan("Amount", /*Format: */ TimeSpanFormat.Seconds),
            Date_Local = Context.TryParseDateTime("AmountDate"),
            Created_At_Local = Context.TryParseDateTime("TimeStamp"),
            InvoiceId = null,

            ActivityTemplateCode = Context.TryParseLong("CodeID").DefaultIsNull(0),
            Activity_ActivityTagCode = Context.TryParseString("TCode", /*nullable: */ true),
            Phase_ActivityTagCode = Context.TryParseString("Phase", /*nullable: */ true),
            BillingMethod = ActivityBillingMethods.Parse(Context.TryParseLong("Expense_Type")),
        };
    }

    public static IAsyncEnumerable<ActivityTime_Unbilled> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // UNION ALL passes rows from both tables through without removing duplicates. The two
        // column lists must stay in matching order, and every name Parser reads must appear in
        // both.
        var sql = /* language=sql */
            """
            SELECT
                [BinID],
                [CaseID],
                [Reference_No],
                [EnterInitials],
                [Cashier],
                [Description],
                [Charged_Amount],
                [Charge],
                [Amount],
                [AmountDate],
                [TimeStamp],
                [CodeID],
                [TCode],
                [Phase],
                [Expense_Type]
                FROM [Tabs3].[BillingHistory_Time]
                UNION ALL
                -- non-Abacus/Abacus entries
                SELECT
                    [BinID],
                    [CaseID],
                    [Reference_No],
                    [EnterInitials],
                    [Cashier],
                    [Description],
                    [Charged_Amount],
                    [Charge],
                    [Amount],
                    [AmountDate],
                    [TimeStamp],
                    [CodeID],
                    [TCode],
                    [Phase],
                    [Expense_Type]
                    FROM [Tabs3].[BillingHistory_TimeAbacus]
            """;

        // Every row from either table is passed to Parser, so an Abacus entry and a plain one
        // become the same record type.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }

    #endregion
}
