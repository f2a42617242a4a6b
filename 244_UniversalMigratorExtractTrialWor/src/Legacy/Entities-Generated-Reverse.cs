/*
 * Reads expense and time activity rows from a legacy database and turns them into immutable typed
 * records. Each record pairs a SQL query with a static Parser. The query renames the legacy
 * columns to the record's property names, and Parser reads each column by ordinal into an
 * init-only instance. ListAsync passes the connection details, Parser, the query and the token to
 * LegacyParser.ListAsync and returns the asynchronous sequence it produces. Nullable annotations
 * are enabled but warnings are disabled, so `?` marks nullability without compiler checks on these
 * assignments.
 */
#nullable enable annotations
#nullable disable warnings

using System.Data.Common;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;

namespace UniversalMigrator.Extract.TrialWorks.Legacy;

internal partial record Activity_Expense : LegacyRecord<long>
{
    public required long MatterId { get; init; }
    /// <summary>
    /// Nullable, unlike Updated_At, so an expense row may have no date.
    /// </summary>
    public required DateTime? Date { get; init; }
    public required string? TaskCode { get; init; }
    public required string? Description { get; init; }
    public required string? Payee { get; init; }
    public required decimal Cost { get; init; }
    public required string? Link { get; init; }
    public required string? Account { get; init; }
    public required string? CheckNumber { get; init; }
    public required string? Typist { get; init; }
    public required decimal Reduction { get; init; }
    public required bool IsFirmCost { get; init; }
    public required bool IsBilled { get; init; }
    /// <summary>
    /// Filled from the Ft_Manual_Bill_Amount column, not derived from Cost and Reduction.
    /// </summary>
    public required decimal Total_Override { get; init; }
    public required DateTime Updated_At { get; init; }
    public required string? Updated_By { get; init; }

    /// <summary>
    /// Appends Description to whatever the base record puts in the debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);

    /// <summary>
    /// Called once per row; each value is read by a named ordinal constant rather than by column
    /// name, so those ordinals must match the SELECT column order in ListAsync. Description goes
    /// through Context.Description instead of TryParseString like the other text columns.
    /// </summary>
    private static Activity_Expense Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong(IdOrdinal),
            MatterId = Context.TryParseLong(MatterIdOrdinal),
            Date = Context.TryParseDateTime(DateOrdinal),
            TaskCode = Context.TryParseString(TaskCodeOrdinal, true),
            Description = Context.Description(DescriptionOrdinal),
            Payee = Context.TryParseString(PayeeOrdinal, true),
            Cost = Context.TryParseDecimal(CostOrdinal),
            Link = Context.TryParseString(LinkOrdinal, true),
            Account = Context.TryParseString(AccountOrdinal, true),
            CheckNumber = Context.TryParseString(CheckNumberOrdinal, true),
            IsBilled = Context.TryParseBool(IsBilledOrdinal),
            Typist = Context.TryParseString(TypistOrdinal, true),
            Reduction = Context.TryParseDecimal(ReductionOrdinal),
            IsFirmCost = Context.TryParseBool(IsFirmCostOrdinal),
            Total_Override = Context.TryParseDecimal(TotalOverrideOrdinal),
            Updated_At = Context.TryParseDateTime(UpdatedAtOrdinal),
            Updated_By = Context.TryParseString(UpdatedByOrdinal, true)
        };
    public static IAsyncEnumerable<Activity_Expense> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Every alias matches a property name, and IsBilled sits between CheckNumber and Typist in
        // both the SELECT and the initializer.
        var query = /*strpsql*/@"
-- File: scripts/entities/Activity_Expense.sql
SELECT Fx_Act_Id AS Id,
       Fx_Mt_Id AS MatterId,
       F_Dt AS Date,
       Fx_Task_Id AS TaskCode,
       F_Descrip AS Description,
       F_Payee AS Payee,
       F_Dol_Cost AS Cost,
       F_tx_Link AS Link,
       F_Account AS Account,
       F_Chkno AS CheckNumber,
       F_Bl_Id AS IsBilled,
       F_Typist AS Typist,
       F_Dol_Reduction AS Reduction,
       F_Bl_Firm AS IsFirmCost,
       Ft_Manual_Bill_Amount AS Total_Override,
       Ft_Last_Updated AS Updated_At,
       Fx_User_Id_Last_Updated AS Updated_By
FROM Activity_Expense
"/*end*/;
        // Returns the sequence from LegacyParser.ListAsync directly, without awaiting or buffering
        // it here.
        return LegacyParser.ListAsync<Activity_Expense>(ConnectionString, ConnectionType, Parser, query, Token);
    }
}

internal partial record Activity_Time : LegacyRecord<long>
{
    public required long MatterId { get; init; }
    public required string? PcLawUserId { get; init; }
    public required DateTime? Date { get; init; }
    public required decimal HourlyRate { get; init; }
    /// <summary>
    /// Parsed from F_hr_Dur with the TimeSpan_3_DecimalDot format instead of being read as a number
    /// of hours.
    /// </summary>
    public required TimeSpan Duration { get; init; }
    public required decimal Total_Override { get; init; }
    public required string? Description { get; init; }
    public required string? TaskCode { get; init; }
    public required string? ActivityCode { get; init; }
    /// <summary>
    /// Spelled IsBiillable here and in the SQL alias, while its ordinal constant is
    /// IsBillableOrdinal; renaming one of them means updating the others.
    /// </summary>
    public required bool IsBiillable { get; init; }
    public required bool IsBilled { get; init; }
    public required bool IsCleared { get; init; }
    public required DateTime? Billed_At { get; init; }
    /// <summary>
    /// Filled from the Ft_Last_Updated column, the same source column that Activity_Expense maps to
    /// Updated_At.
    /// </summary>
    public required DateTime Created_At { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);

    /// <summary>
    /// Only Date and Billed_At are passed through OldIsNull; Created_At takes the TryParseDateTime
    /// result as it is.
    /// </summary>
    private static Activity_Time Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong(IdOrdinal),
            MatterId = Context.TryParseLong(MatterIdOrdinal),
            PcLawUserId = Context.TryParseString(PcLawUserIdOrdinal, true),
            Date = Context.TryParseDateTime(DateOrdinal).OldIsNull(),
            HourlyRate = Context.TryParseDecimal(HourlyRateOrdinal),
            Duration = Context.TryParseTimeSpan(DurationOrdinal, TimeSpanFormat.TimeSpan_3_DecimalDot),
            Total_Override = Context.TryParseDecimal(TotalOverrideOrdinal),
            Description = Context.TryParseString(DescriptionOrdinal, true),
            TaskCode = Context.TryParseString(TaskCodeOrdinal, true),
            ActivityCode = Context.TryParseString(ActivityCodeOrdinal, true),
            IsBiillable = Context.TryParseBool(IsBillableOrdinal),
            IsBilled = Context.TryParseBool(IsBilledOrdinal),
            Billed_At = Context.TryParseDateTime(BilledAtOrdinal).OldIsNull(),
            IsCleared = Context.TryParseBool(IsClearedOrdinal),
            Created_At = Context.TryParseDateTime(CreatedAtOrdinal)
        };
    /// <summary>
    /// Follows the same pattern as Activity_Expense.ListAsync with this record's own query and
    /// Parser.
    /// </summary>
    public static IAsyncEnumerable<Activity_Time> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Ft_Bill_Date supplies Billed_At, and F_Bl_Billable, F_Bl_Id and F_Bl_Cleared supply the
        // three flags.
        var query = /*strpsql*/@"
-- File: scripts/entities/Activity_Time.sql
SELECT Fx_Act_Id AS Id,
       Fx_Mt_Id AS MatterId,
       Fx_User_Id AS PcLawUserId,
       F_Dt AS Date,
       F_Dol_Rate AS HourlyRate,
       F_hr_Dur AS Duration,
       Ft_Manual_Bill_Amount AS Total_Override,
       F_Descrip AS Description,
       Fx_Task_Id AS TaskCode,
       Fx_Code_Activity AS ActivityCode,
       F_Bl_Billable AS IsBiillable,
       F_Bl_Id AS IsBilled,
       F_Bl_Cleared AS IsCleared,
       Ft_Bill_Date AS Billed_At,
       Ft_Last_Updated AS Created_At
FROM Activity_Time
"/*end*/;
        // The caller's token is passed through unchanged, so cancelling it is the way to stop the
        // enumeration.
        return LegacyParser.ListAsync<Activity_Time>(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
