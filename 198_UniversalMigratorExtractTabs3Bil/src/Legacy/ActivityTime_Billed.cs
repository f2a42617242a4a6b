/*
 * Reads billed time entries from both [Tabs3].[BillingHistory_Time] and
 * [Tabs3].[BillingHistory_TimeAbacus] as ActivityTime_Billed records. ListAsync joins the two
 * tables in one query with UNION ALL and hands it with Parser to LegacyParser.ListAsync, which
 * yields one record per row. Unlike the unbilled time record, this one reads Activity_BillNumber
 * into InvoiceId.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Tabs3Billing.Legacy;

/// <summary>
/// Tabs3.BillingHistory_Time[Abacus] (billed)
/// </summary>
/// <remarks>
/// <see cref="Record"/> is already immutable, because of init-only setter and ctor
/// </remarks>
internal record ActivityTime_Billed : ActivityTime_Abstract
{
    #region Equality

    /// <summary>
    /// Keeps records of this type unequal to records of other types, such as ActivityTime_Unbilled,
    /// that hold the same values.
    /// </summary>
    protected override Type EqualityContract => typeof(ActivityTime_Billed);

    #endregion

    #region Parser

    /// <summary>
    /// The Amount column fills Duration rather than Amount. It is read as a time span with seconds
    /// as the unit, so 5400 would give 1 hour 30 minutes. Charged_Amount fills Amount and Charge
    /// fills Rate. CodeID and Cashier pass through DefaultIsNull(0) and ZeroIsNull before being
    /// stored.
    /// </summary>
    private static ActivityTime_Billed Parser(DataReaderParserContext Context)
    {
        return new ActivityTime_Billed()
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
            InvoiceId = Context.TryParseString("Activity_BillNumber", /*nullable: */ true),

            ActivityTemplateCode = Context.TryParseLong("CodeID").DefaultIsNull(0),
            Activity_ActivityTagCode = Context.TryParseString("TCode", /*nullable: */ true),
            Phase_ActivityTagCode = Context.TryParseString("Phase", /*nullable: */ true),
            BillingMethod = ActivityBillingMethods.Parse(Context.TryParseLong("Expense_Type")),
        };
    }

    public static IAsyncEnumerable<ActivityTime_Billed> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // UNION ALL keeps every row of both tables, including duplicates, so a BinID present in
        // both tables yields two records with the same Id. Both SELECTs must list the same columns
        // in the same order for the union to line up.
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
                [Activity_BillNumber],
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
                    [Activity_BillNumber],
                    [CodeID],
                    [TCode],
                    [Phase],
                    [Expense_Type]
                    FROM [Tabs3].[BillingHistory_TimeAbacus]
            """;

        // Every row from either table goes to the same Parser, so Abacus and non-Abacus entries
        // come out as one record type.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }

    #endregion
}
