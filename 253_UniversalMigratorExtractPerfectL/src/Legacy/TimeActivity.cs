/*
 * Defines the common shape of the time-entry records. The billed, unbilled and prospective
 * variants each fill these required init-only properties from their own query and parse rules. All
 * of them implement IHasMatter and IHasClient through ClientCode and MatterCode.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal abstract record TimeActivity : LegacyRecord<string>, IHasMatter, IHasClient
{
    public required string ActivityCodeId { get; init; }
    public required string TaskCodeId { get; init; }
    public required string ClientCode { get; init; }
    public required string MatterCode { get; init; }
    public required string TaskCode { get; init; }
    public required DateTime Date { get; init; }
    public required string Description { get; init; }
    public required string InvoiceCode { get; init; }
    public required bool Billable { get; init; }
    /// <summary>
    /// Each variant sets this its own way: from whether an invoice code is present, from a parsed
    /// column, or as a fixed false.
    /// </summary>
    public required bool Billed { get; init; }
    public required string Actual_AttorneyId { get; init; }
    public required TimeSpan Actual_Hours { get; init; }
    public required decimal Actual_Total { get; init; }
    public required string Billed_AttorneyId { get; init; }
    public required TimeSpan Billed_Hours { get; init; }
    public required decimal Billed_Total { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }
}
