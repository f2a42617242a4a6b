/*
 * Holds one matter time entry as a record whose properties are all nullable, so any value may be
 * absent. It also supplies a debugger summary that extends the display built by the
 * JsonBase<string> base record.
 */
using UniversalMigrator.Connectivity.Transformations.Support.Strings;
using DeveloperKit.Library.Extensions.System;
using System;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UniversalMigrator.Connectivity.FirmCentral.TimeEntries.MatterTimeEntries;

public record MatterTimeEntryJson : JsonBase<string>
{
    public string? ActivityCode { get; init; }

    public string? ActivityId { get; init; }

    public string? ActivityDescription { get; init; }

    public string? ClientId { get; init; }

    public DateTimeOffset? Date { get; init; }

    public decimal? Duration { get; init; }

    public string? ExternalNarrative { get; init; }

    public bool? IsBillable { get; init; }

    public bool? IsBilled { get; init; }

    public bool? IsNew { get; init; }

    public bool? RemoveFromGroup { get; init; }

    public bool? IsPreBill { get; init; }

    public string? MatterId { get; init; }

    /// <summary>
    /// Note and the other object-typed properties keep whatever runtime type is assigned to them,
    /// so code that reads them must check the type before using the value.
    /// </summary>
    public object? Note { get; init; }

    public decimal? Rate { get; init; }

    public bool? IsRateOverridden { get; init; }

    public object? TaskId { get; init; }

    public object? PhaseId { get; init; }

    public string? UserId { get; init; }

    public long? OriginationSource { get; init; }

    public decimal? DefaultRate { get; init; }

    public DateTimeOffset? RecordedDate { get; init; }

    public string? GroupId { get; init; }

    public string? RateType { get; init; }

    public long? ClientGroupId { get; init; }

    public string? SessionSource { get; init; }

    public object? OverriddenRate { get; init; }

    public object? UnsavedTimeEntryId { get; init; }

    public string? UserName { get; init; }

    public long? BillingType { get; init; }

    public object? TaskCode { get; init; }

    public object? TaskDescription { get; init; }

    public object? PhaseCode { get; init; }

    public object? PhaseDescription { get; init; }

    public object? CreateMarker { get; init; }

    public long? AdjustmentType { get; init; }

    public string? RateBillingType { get; init; }

    public string? BillId { get; init; }

    public object? InvoiceNumber { get; init; }

    /// <summary>
    /// PricePerUnit, Quantity and Total have set accessors rather than init, so unlike the other
    /// properties they can still be changed after the record is created.
    /// </summary>
    public decimal? PricePerUnit { get; set; }

    public decimal? Quantity { get; set; }

    public decimal? Total { get; set; }

    /// <summary>
    /// Appends ActivityId under Id, ActivityCode under Type and ActivityDescription under Data,
    /// after the parts the base record adds. Null values are passed to Add as they are.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
    {
        return base.GetDebuggerDisplayBuilder( Builder ).Id.Add( ActivityId ).Type.Add( ActivityCode ).Data.Add( ActivityDescription );
    }
}
