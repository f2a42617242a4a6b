/*
 * Immutable record for one staff member's assignment on a case file, with role flags, billing
 * order and percentages; its debugger display override adds nothing beyond the base builder.
 */
using System.Diagnostics;

namespace UniversalMigrator.Connectivity.Galnonix;

public record CaseFileStaffJson : DisplayRecord
{
    public bool Assigned { get; init; }
    public long BillingOrder { get; init; }
    public decimal BillingPercent { get; init; }
    /// <summary>
    /// default! leaves these strings null until an initializer sets them, despite their
    /// non-nullable types.
    /// </summary>
    public string CasefileStaffId { get; init; } = default!;
    public decimal IntroducingCreditPercent { get; init; }
    public bool Lead { get; init; }
    public string Note { get; init; } = default!;
    public bool Responsible { get; init; }
    public string UserId { get; init; } = default!;

    [DebuggerHidden]
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }
}
