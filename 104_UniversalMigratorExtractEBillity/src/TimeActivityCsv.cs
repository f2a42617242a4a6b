/*
 * Describes one time-entry row whose properties form its CSV columns: ids linking it to a client,
 * project, activity, user and invoice, times split into separate hour and minute parts, rates, fee
 * amounts and billing flags. Its debugger display extends whatever the base record builds with the
 * entry id and the invoice description.
 */
namespace UniversalMigrator.Extract.EBillity.Agents;

using System;
using System.Diagnostics;
using CsvHelper;

/// <summary>
/// Represents a time activity.
/// </summary>
[CsvRecord]
internal partial record TimeActivityCsv : DisplayRecord
{
    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder builder)
        => base.GetDebuggerDisplayBuilder(builder)
            .Id.Add(TimeEntry_Id)
            .Data.Add(InvoiceDescription);

    public long TimeEntry_Id { get; init; }

    public long Client_Id { get; init; }

    public long Project_Id { get; init; }

    public long Activity_Id { get; init; }

    public long User_Id { get; init; }

    public DateTime TimeEntryDate { get; init; }

    public string? WorkerName { get; init; }

    public string? ClientName { get; init; }

    public string? ProjectName { get; init; }

    public string? Activity { get; init; }

    public string? InternalDescription { get; init; }

    public string? InvoiceDescription { get; init; }

    public string? BillableType { get; init; }

    /// <summary>
    /// Start time is held as two nullable parts, hour and minute, rather than one time value; the
    /// end, labor, travel and total times use the same pairing.
    /// </summary>
    public long? FromHour { get; init; }

    public long? FromMinute { get; init; }

    public long? ToHour { get; init; }

    public long? ToMinute { get; init; }

    public long? LaborHour { get; init; }

    public long? LaborMinute { get; init; }

    public long? TravelHour { get; init; }

    public long? TravelMinute { get; init; }

    public long? TotalHour { get; init; }

    public long? TotalMinute { get; init; }

    /// <summary>
    /// Only a flag; nothing in this record chooses between the override pair and
    /// TotalHour/TotalMinute.
    /// </summary>
    public bool IsOverrideTotalTime { get; init; }

    public long? OverrideTotalHour { get; init; }

    public long? OverrideTotalMinute { get; init; }

    public decimal Rate { get; init; }

    public bool IsOverrideRate { get; init; }

    /// <summary>
    /// Unlike the nullable time parts, this is a plain decimal, so an unset value is zero.
    /// </summary>
    public decimal OverrideRate { get; init; }

    public decimal FlatFeeAmount { get; init; }

    public decimal AwardAmount { get; init; }

    public decimal ContingencyAmount { get; init; }

    public bool IsBillable { get; init; }

    public bool ExcludeFromInvoice { get; init; }

    public bool IsBilled { get; init; }

    public long Invoice_Id { get; init; }

    public DateTime InsertedDate { get; init; }

    public DateTime UpdatedDate { get; init; }
}
