/*
 * Immutable JSON-shaped record for one task entry; each property is init-only, so values are set
 * during deserialization or construction and changed afterwards only by copying with a
 * with-expression. It builds on LongJsonBase and adds nothing beyond these data fields and a
 * debugger display that includes the Title.
 */
using UniversalMigrator.Data.Json;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record TaskEntryJson : LongJsonBase
{
    public String? Title { get; init; }
    /// <summary>
    /// DueDate stays as raw text, unlike BillingDate and CompletedDate, which are typed as nullable
    /// DateTime.
    /// </summary>
    public String? DueDate { get; init; }
    public Int64? OwnerId { get; init; }
    public Int64? AssignedToId { get; init; }
    public Int64 Position { get; init; }
    public Int64? MatterId { get; init; }
    public Boolean IsComplete { get; init; }
    public Int64 ActivityId { get; init; }
    public Boolean IsRead { get; init; }
    public Boolean Invoiced { get; init; }
    public Boolean PendingInvoicing { get; init; }
    public DateTime? BillingDate { get; init; }
    public Int64 TotalSeconds { get; init; }
    public Double BillableUnits { get; init; }
    public String? Notes { get; init; }
    public Double? Cost { get; init; }
    public Boolean IsNoCharge { get; init; }
    public Boolean? IsNonBillable { get; init; }
    public DateTime? CompletedDate { get; init; }
    public Boolean AssignedToIsRole { get; init; }
    public String? LEDESTaskCode { get; init; }
    public String? LEDESActivityCode { get; init; }
    public String? ActivityCodeDescription { get; init; }
    public String? TaskCodeDescription { get; init; }

    /// <summary>
    /// Lets the base class fill the builder first, then appends Title to its Data, so the display
    /// shows Title after the base content.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Title);
}
