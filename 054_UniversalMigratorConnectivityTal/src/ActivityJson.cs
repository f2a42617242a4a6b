/*
 * Immutable record for one activity entry, keyed by a long id through JsonBase<long>.
 * ExpenseEntryJson and FlatFeeEntryJson inherit every field and its debugger display.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Tallerel;

namespace UniversalMigrator.Connectivity.Tallerel;

public record ActivityJson : JsonBase<long>
{
    public long ProjectId { get; init; }

    public string Description { get; init; }

    public bool IsBillable { get; init; }

    public bool IsChargeable { get; init; }

    public IdReferenceJson<long, UserJson> User { get; init; }

    public DateTime Date { get; init; }

    public DateTime CreateDate { get; init; }

    public long? InvoiceId { get; init; }

    public string BillingItemId { get; init; }

    public ImmutableArray<CodeSetJson>? CodeSets { get; init; }

    /// <summary>
    /// Lets the base build its display first, then appends Description to the Data region of the
    /// builder the base returns.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
}
