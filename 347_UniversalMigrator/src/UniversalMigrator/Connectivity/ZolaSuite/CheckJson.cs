using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZolaSuite;
/// <summary>Part of <c>Invoice</c>, since in ZS "Checks", "Credit Card Charges", and "Invoices" are closely integrated to one another</summary>
public record CheckJson : JsonRecord<long>
{
    /// <summary>
    /// Nullable, so a missing amount stays distinct from a zero one.
    /// </summary>
    public decimal? Amount { get; init; }
    public string? Memo { get; init; }
    public bool IsVoided { get; init; }
    public string? CheckNo { get; init; }
    public long? PayeeUid { get; init; }
    /// <summary>
    /// Null when the response omits line items, as opposed to present but empty.
    /// </summary>
    public ImmutableArray<CheckJsonItem>? Details { get; init; }

    /// <summary>
    /// The amount goes at the end of the summary, and a voided check is marked as deleted.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
                      => base.GetDebuggerDisplayBuilder(Builder)
                             .Data.Add(this.Memo)
                             .Postfix.Add(this.Amount)
                             .Status.IsDeleted(this.IsVoided);
}
