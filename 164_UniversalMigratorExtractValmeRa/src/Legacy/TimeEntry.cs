/*
 * Reads time entries from a legacy database and turns each result row into a TimeEntry record.
 * ListAsync builds one SELECT that joins the TimeEntry2 and TimeEntry3 tables and renames many
 * columns with AS. It then passes that SQL, the connection details and the private Parser to
 * LegacyParser.ListAsync. Parser reads only a small part of the selected columns, each through a
 * list of candidate names, so the aliases in the SQL and the names in Parser must be kept in step.
 * The shared transaction fields are declared on TransactionBase; the duration and hourly rate are
 * specific to time entries.
 */
using System.Data.Common;
using System.Runtime.CompilerServices;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Legacy;

/* 
    Tables
*/
internal record TimeEntry : TransactionBase
{
    /// <summary>
    /// Typed as a nullable TimeSpan rather than a count of hours. Parser fills it from the Duration
    /// column, which the query produces by aliasing TimeEntry2.Total_Hours, and reads it with
    /// TimeSpanFormat.Time.
    /// </summary>
    public required TimeSpan? DurationHours { get; init; }
    /// <summary>
    /// Filled from Hourly_Rate, which the query builds from TimeEntry2.UnitRate. The query renames
    /// TimeEntry2.Cost_Rate to Rate, so under this query the rate read here is UnitRate. Changing
    /// either alias changes which source column lands in this property.
    /// </summary>
    public required decimal? HourlyRate { get; init; }

    /// <summary>
    /// Maps the current row to a TimeEntry, giving each helper an array of alternative column names
    /// for the same value. Id comes from the alias Time ID. BillNumber takes the Cost ID column,
    /// because Bill Num is not in its list. Subject reads Description, which is the query's alias
    /// for Co_Description. TransactionStatus is parsed from Transaction_Status
    /// (TimeEntry3.TransactionStatus) or Time_Status (TimeEntry2.Cost_Status). The created and
    /// updated values come from TimeEntry3, so they are NULL in rows without a TimeEntry3 match.
    /// Every required member of TimeEntry and TransactionBase must be set here.
    /// </summary>
    private static TimeEntry Parser(DataReaderParserContext Context)
        => new TimeEntry
        {
            Id = Context.Id([ "Time ID", "Time_ID" ]),

            MatterId = Context.TryParseLong([ "Matter_ID", "Matter ID" ]).DefaultIsNull(0),
            BillNumber = Context.TyrParseId([ "BillNumber", "Cost ID", "Cost_ID" ]),
            TemplateId = Context.TryParseLong([ "Template ID", "Template_ID" ]).DefaultIsNull(0),
            LinkedId = Context.TryParseLong([ "LinkedID", "Linked ID" ]).DefaultIsNull(0),
            ReferenceCode = Context.TyrParseId([ "ReferenceCode", "RC" ]),
            TimeKeeperReferenceCode = Context.TyrParseId([ "TimeKeeperRC", "Timekeeper_RC" ]),

            TransactionStatus = TransactionStatuses.Parse(Context.TryParseLong([ "Transaction_Status", "Time_Status" ]).DefaultIsNull(0)),
            IsReversed = Context.TryParseBool([ "Isreversed", "Rev" ]),
            Date = Context.ESIParseDate([ "EntryDate", "Co_Date", "Date" ]),
            DurationHours = Context.TryParseTimeSpan([ "Duration", "Total_Hours" ], TimeSpanFormat.Time),
            Total_Override = Context.TryParseDecimal([ "Total_Override", "Cost_Total" ]),
            HourlyRate = Context.TryParseDecimal([ "Hourly_Rate", "Cost_Rate" ]),
            IsBillable = Context.TryParseBool([ "IsBillable", "Co_Bill" ]),
            Subject = Context.TryParseString([ "Description", "Co_Description" ]),
            Description = Context.TryParseString([ "Narrative", "Co_Comment", "Co_Narative" ]),

            Created_At = Context.Created_At([ "DateTimeEntered" ]),
            Created_ById = Context.TryParseLong([ "CreatedBy_ID" ]).DefaultIsNull(0),
            Updated_At = Context.Updated_At([ "DateTimeLastChanged" ]),
        };

    /* 
        all the data out of the db but no categories
    */
    public static IAsyncEnumerable<TimeEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    { 
        // The LEFT OUTER JOIN on mfiles_id keeps every TimeEntry2 row. TimeEntry3 columns are NULL
        // where no row matches. If mfiles_id repeats in TimeEntry3, a TimeEntry2 row appears once
        // for each matching row. Matter_ID is shifted down by one in SQL, so a stored 5 reaches
        // Parser as 4. Timekeeper_ID is first cast to BIGINT and then shifted the same way.
        // Aliases such as [Time ID], [Duration], [Hourly_Rate], [Transaction_Status] and
        // [Description] are the names Parser looks up, so renaming one here needs the same change
        // in Parser.
        var SQL = 
            """
                SELECT
                    TimeEntry2.Time_ID AS [Time ID],
                    TimeEntry2.[Rev],
                    TimeEntry2.[Hide],
                    TimeEntry2.LinkedRevision AS [LinkedID],
                    (TimeEntry2.Matter_ID - 1) AS [Matter_ID],
                    TimeEntry2.[TimeKeeperRC],
                    TimeEntry2.[Bill Num],
                    TimeEntry2.[MultiBill Num],
                    TimeEntry2.[Bill],
                    TimeEntry2.[Cost ID],
                    TimeEntry2.[Amount],
                    TimeEntry2.[EntryDate],
                    TimeEntry2.[BillToClientOrMatter],
                    TimeEntry2.[Timekeepers_List] AS [Timekeepers],
                    TimeEntry2.[Secondary_Timekeeper_List] AS [Secondary_Timekeepers],
                    TimeEntry2.[Tertiary_Time_Keeper_RC],
                    TimeEntry2.[UnitsEnteredAs],
                    TimeEntry2.[UnitsAmount],
                    TimeEntry2.[UnitAdjustQuantity],
                    TimeEntry2.[UnitsCalculatedAmount],
                    TimeEntry2.[HourPartAsTimeSpan] AS [HourPart],
                    TimeEntry2.[Minutes] AS [MinutePart],
                    TimeEntry2.[Seconds] AS [SecondPart],
                    TimeEntry2.[Free_Time],
                    TimeEntry2.[Total_Hours] AS [Duration],
                    TimeEntry2.[UnitRate] AS [Hourly_Rate],
                    TimeEntry2.[Rate_Type_Manual],
                    TimeEntry2.[Cost_Rate] AS [Rate],
                    TimeEntry2.[HourlyMasterValue],
                    TimeEntry2.[Fixed_Fee_Entry],
                    TimeEntry2.[Cost_Description] AS [Title],
                    TimeEntry2.[Cost_Status] AS [Time_Status],
                    TimeEntry2.[Cost_Department],
                    TimeEntry2.[Internal_Narrative],
                    TimeEntry2.[Co_Description] AS [Description],
                    TimeEntry2.[Billable],
                    TimeEntry2.[Fixed_Fee_Item],
                    TimeEntry2.[CurrencyType],
                    TimeEntry2.[Currency_Rate_Used],
                    TimeEntry2.[Mac_Tax1Amount] AS [Tax1Amount],
                    TimeEntry2.[Mac_Tax2Amount] AS [Tax2Amount],
                    TimeEntry2.[Mac_Tax1CodeID] AS [Tax1CodeID],
                    TimeEntry2.[Mac_Tax2CodeID] AS [Tax2CodeID],
                    TimeEntry2.[BillStatus] AS [Bill_Status],
                    TimeEntry2.[Tertiary_Time_Keeper_Name],
                    TimeEntry2.[WriteOffHours],
                    TimeEntry2.[Cost_WriteOffAmount],
                    TimeEntry2.[BillableTimevalue_WritedOff],
                    TimeEntry2.[Tax_Bill_Amount],
                    TimeEntry2.[HTML_Description],
                    TimeEntry2.[DescriptionType],
                    TimeEntry2.[Rate Type] AS [Rate_Type],
                    TimeEntry2.[Cost_Initials],
                    TimeEntry2.[Is Invoiced] AS [Is_Invoiced],
                    TimeEntry2.[Copied_Cost_Timekeeper],
                    TimeEntry2.[Cost_EnteredTime] AS [Time_Entered],
                    TimeEntry2.[FinBillID],
                    TimeEntry2.[RecurringBillID],
                    TimeEntry2.[TimeScheduledFrom],
                    TimeEntry2.[TimeScheduledTo],
                    TimeEntry2.[TimeWasFrom],
                    TimeEntry2.[TimeWasTo],
                    TimeEntry2.[MatterTimeKeeperRC],
                    TimeEntry2.[PrimarySplit],
                    TimeEntry2.[SecondarySplit],
                    TimeEntry2.[TertiarySplit],
                    TimeEntry2.[TotalSplit],
                    TimeEntry2.[Api_Prct],
                    TimeEntry2.[Api_OrigApiPrct],
                    TimeEntry2.[Api_Corrected],
                    TimeEntry2.[Tax3Amount],
                    TimeEntry2.[Tax4Amount],
                    TimeEntry2.[Tax5Amount],
                    TimeEntry2.[Tax3CodeID],
                    TimeEntry2.[Tax4CodeID],
                    TimeEntry2.[Tax5CodeID],
                    TimeEntry2.[Hourly Master Time Item],
                    TimeEntry2.[Task Code RC],
                    TimeEntry2.[UTBMS Tasks],
                    TimeEntry2.[UTBMS Activities],
                    TimeEntry2.[UTBMS Expenses],
                    TimeEntry2.[P Amount],
                    TimeEntry2.[O Amount],
                    TimeEntry2.[P ID],
                    TimeEntry2.[O ID],
                    TimeEntry2.[SBTicketID],
                    TimeEntry2.[IFP Compliant Data],
                    TimeEntry2.[ApplyTaxLines],
                    TimeEntry3.[Chargeable Units],
                    TimeEntry3.[BillableTime_Rounded],
                    TimeEntry3.[BillableTimevalue] AS [Total],
                    TimeEntry3.[Total_Override],
                    TimeEntry3.[TaxAmountTotal] AS [Taxes],
                    TimeEntry3.[Tax1Amount],
                    TimeEntry3.[Tax2Amount],
                    TimeEntry3.[Tax3Amount],
                    TimeEntry3.[Tax4Amount],
                    TimeEntry3.[Tax5Amount],
                    TimeEntry3.[Cost_WrittenOff] AS [Written_Off],
                    TimeEntry3.[NetBillableValue] AS [Net_Billable],
                    TimeEntry3.[Api_SpecialTimeEntryNote] AS [Special_Time_Entry],
                    TimeEntry3.[TransactionStatus] AS [Transaction_Status],
                    TimeEntry3.[DaysInTransaction] AS [Days_In_Transaction],
                    TimeEntry3.[BillableHourlyTimevalue],
                    TimeEntry3.[StandardBillingCurrencyID],
                    TimeEntry3.[BillableTime],
                    TimeEntry3.[BillableTimevalue_NoTaxes],
                    TimeEntry3.[AdjustedBillableValue],
                    TimeEntry3.[Beyond_FlatFee_Time_Value],
                    TimeEntry3.[AdjustmentRate],
                    TimeEntry3.[TimerActiveSession],
                    TimeEntry3.[CostJoinValue] AS [Cost_JoinValue],
                    TimeEntry3.[IFPComplianceRateOwner],
                    TimeEntry3.[CreatedBy_Name],
                    TimeEntry3.[CreatedBy_ID],
                    TimeEntry3.[DateTimeEntered],
                    TimeEntry3.[Updated By_Name],
                    TimeEntry3.[Updated By_ID],
                    TimeEntry3.[DateTimeLastChanged],
                    TimeEntry2.[IFPCompliant],
                    TimeEntry2.[Cost_ActivityCode],
                    TimeEntry2.[Cost_ActivityCodeDescription],
                    (CAST(TimeEntry2.[Timekeeper_ID] AS BIGINT) - 1) AS [Timekeeper_ID],
                    TimeEntry2.[Cost_Type] AS [Transaction_Type],
                    TimeEntry2.[Cost_Order] AS [Transaction_Order],
                    TimeEntry2.[Cost_Recordset] AS [Transaction_Recordset],
                    TimeEntry2.[UTBMS_Activity_ID],
                    TimeEntry2.[UTBMS_Task_ID],
                    TimeEntry2.[Dtb_Key],
                    TimeEntry2.[DataTransformationTimeStamp],
                    TimeEntry2.[Mac_TXAMT] AS [TXAMT],
                    TimeEntry2.[Mac_TXAMT2] AS [TXAMT2],
                    TimeEntry2.[MacNote_TAX1ID] AS [TAX1ID],
                    TimeEntry2.[MacNote_TAX2ID] AS [TAX2ID],
                    TimeEntry2.[Mac_TX_Auth] AS [TX_Auth],
                    TimeEntry2.[Mac_StampStatus] AS [StampStatus],
                    TimeEntry2.[Mac_TypeOfData] AS [TypeOfData],
                    TimeEntry2.[Mac_UsedDate],
                    TimeEntry2.[Mac_UsedTime],
                    TimeEntry2.[Mac_UsedCostForID],
                    TimeEntry2.[Mac_UsedPaymentScheduleID],
                    TimeEntry2.[Mac_UsedOnInvoicePrinting],
                    TimeEntry2.[Mac_UsedClassificationCode] AS [UsedClassificationCode],
                    TimeEntry2.[Mac_UsedOverLimitAccount],
                    TimeEntry2.[Mac_UsedOverLimitAccountField],
                    TimeEntry2.[Mac_CreditCardType],
                    TimeEntry2.[Mac_CreditCardBillNumber],
                    TimeEntry2.[Mac_CreditCard],
                    TimeEntry2.[Mac_TimerActiveSession],
                    TimeEntry2.[Mac_TimerStyle],
                    TimeEntry2.[Mac_CreditCardHolderName],
                    TimeEntry2.[Mac_CreditCardNumber],
                    TimeEntry2.[Mac_CreditCardExpirationDate],
                    TimeEntry2.[Mac_CreditCardAddress],
                    TimeEntry2.[Mac_CardAuthorizationNumber],
                    TimeEntry2.[Mac_CVV],
                    TimeEntry2.[Mac_ExclusiveXAmount],
                    TimeEntry2.[CustomDate1],
                    TimeEntry2.[CustomDate2],
                    TimeEntry2.[CustomDate3],
                    TimeEntry2.[CustomText1],
                    TimeEntry2.[CustomText2],
                    TimeEntry2.[CustomText3],
                    TimeEntry2.[CostCustomNumber1] AS [CustomNumber1],
                    TimeEntry2.[CostCustomNumber2] AS [CustomNumber2],
                    TimeEntry2.[CostCustomNumber3] AS [CustomNumber3],
                    TimeEntry2.[CustomYesNo1],
                    TimeEntry2.[CustomYesNo2],
                    TimeEntry2.[CustomYesNo3],
                    TimeEntry2.[DataInvoice] AS [ObsoleteDataInvoice],
                    TimeEntry2.[DateInvoice] AS [ObsoleteDateInvoice],
                    TimeEntry2.[Cost_CanConvertToAdvance] AS [CanConvertToAdvance],
                    TimeEntry3.[Api_ExpectedDateOfBilling],
                    TimeEntry3.[Api_ExpectedPayDate],
                    TimeEntry3.[CorrespondingExpenses],
                    TimeEntry3.[CorrespondingExpensesRC],
                    TimeEntry3.[Api_TaxFields],
                    TimeEntry3.[Api_fk_CandidateBillID],
                    TimeEntry3.[Api_fk_ShareBillID],
                    TimeEntry3.[Api_fk_ShareBillID2],
                    TimeEntry3.[Api_fk_ShareBillID3],
                    TimeEntry3.[Api_fk_ShareClientID],
                    TimeEntry3.[Api_fk_ShareMatterID],
                    TimeEntry3.[Api_HasBeenRated],
                    TimeEntry3.[Api_Cost_RolledDown] AS [Cost_RolledDown],
                    TimeEntry3.[Ap_LastCreditTime],
                    TimeEntry3.[Api_CreatedCM],
                    TimeEntry3.[Api_Corrected_TSVW_Comp],
                    TimeEntry3.[TimeScheduledHrs],
                    TimeEntry3.[Api_RelatedTime],
                    TimeEntry3.[Api_TimerSession],
                    TimeEntry3.[Api_TimeHasBeenInvoiced],
                    TimeEntry3.[Api_TimerExpState1],
                    TimeEntry3.[Api_TimerExpState2],
                    TimeEntry3.[Perc_Query_Stat],
                    TimeEntry3.[TimerPerc_Status],
                    TimeEntry3.[Cost_CondUsedIsUpTo],
                    TimeEntry3.[TXAMTStatus],
                    TimeEntry3.[TXAMT2Status],
                    TimeEntry3.[TX1AmtQID],
                    TimeEntry3.[TX2AmtQID],
                    TimeEntry3.[TXAuthStatus],
                    TimeEntry3.[TempMeetsDRequirement],
                    TimeEntry3.[BillPreparationStatus],
                    TimeEntry3.[Pool_CostUpdated],
                    TimeEntry3.[Dtb_TasksID]
                FROM
                    [TimeEntry2]
                    LEFT OUTER JOIN [TimeEntry3] ON (TimeEntry2.mfiles_id = TimeEntry3.mfiles_id);
                """;

        // Passes the connection string, connection type, Parser as the row mapper, the SQL and the
        // cancellation token to LegacyParser.ListAsync, and returns its async sequence directly.
        // This method neither opens a connection nor reads rows itself; connection handling and
        // iteration belong to LegacyParser.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
