/*
 * Holds one activity as deserialized from the service: time spent, billing amounts and flags, the
 * user and matter it belongs to, and its dates.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

public record ActivityJson : LongJsonBase
{
    public long TotalSeconds { get; init; }

    public decimal BillableUnits { get; init; }

    /// <summary>
    /// null! only quiets the nullable check; the value stays null unless the JSON supplies it.
    /// </summary>
    public string ActivityName { get; init; } = null!;

    public decimal Amount { get; init; }

    public bool IsCredit { get; init; }

    public decimal? Rate { get; init; }

    public long UserId { get; init; }

    public long MatterId { get; init; }

    public DateTime DateAndTime { get; init; }

    public string Title { get; init; } = null!;

    public string Notes { get; init; } = null!;

    public ActivityJsonType ActivityTypeId { get; init; }

    public bool IsNoCharge { get; init; }

    public bool IsNonBillable { get; init; }

    public bool IsInvoiced { get; init; }

    public bool IsTaxable { get; init; }

    public DateTime CreatedDate { get; init; }

    public bool TaxableOverride { get; init; }

    public bool TaxDisabled { get; init; }

    /// <summary>
    /// Adds the activity type and notes on top of the base display for debugger output.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).
            Type.Add(ActivityTypeId).
            Data.Add(Notes);
}
