/*
 * Holds one case file group's settings as init-only properties, with a debugger display that adds
 * the group's Name to whatever the JsonBase builder produces.
 */
#nullable enable
namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>
/// As a record, two instances compare equal when every property value matches, and changes are made
/// through with-expressions rather than setters.
/// </summary>
public record CaseFileGroupJson : JsonBase
{
    public bool AddFilesWithOnlyTrustBalances { get; init; }
    public bool AllowRetainersInGeneral { get; init; }
    public bool AutoInvoiceNonBillableClient { get; init; }
    public bool Contingency { get; init; }
    /// <summary>
    /// The default! initializer leaves each string null until a value is assigned, while silencing
    /// the nullable warning, so readers may still see null here.
    /// </summary>
    public string DepartmentId { get; init; } = default!;
    public string Description { get; init; } = default!;
    public string FeeAllocationMethod { get; init; } = default!;
    public string Frequency { get; init; } = default!;
    public bool IgnoreAccountingInformation { get; init; }
    public bool IncludeFilesWithTrustOnly { get; init; }
    public string LinkedProcessorAccountOperating { get; init; } = default!;
    public string LinkedProcessorAccountTrust { get; init; } = default!;
    public string MarkupAsPercent { get; init; } = default!;
    public string Name { get; init; } = default!;
    public string RestrictOperatingToAccount { get; init; } = default!;
    public long Status { get; init; }
    public bool TaskBasedBill { get; init; }
    public string TransferAccountOp { get; init; } = default!;
    public string TransferAccountTr { get; init; } = default!;
    public bool UTBMSRequireActivityCode { get; init; }

    /// <summary>
    /// Calls the base builder first and then appends Name to its Data, so the group name follows
    /// whatever the base type already shows.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
