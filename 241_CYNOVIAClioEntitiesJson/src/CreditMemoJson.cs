/*
 * Immutable record for a credit memo keyed by a long Id. The debugger shows the Id, then the
 * GetDebuggerDisplay text without quotes. The override adds Amount to the Prefix section and
 * Description to the Data section.
 */
using System.Collections.Immutable;
using System.Diagnostics;

namespace CYNOVIA.Clio.Entities.Json;
[DebuggerDisplay("{Id} {GetDebuggerDisplay(), nq}")]
public record CreditMemoJson : JsonBase<long, CreditMemoJson>
{
	public DateTimeOffset? Date { get; init; }

	public decimal Amount { get; init; }

	public string? Description { get; init; }

	public bool Discount { get; init; }

	public DateTimeOffset? Voided_At { get; init; }

	public IdReferenceJson<long, UserJson>? User { get; init; }

	public IdReferenceJson<long, ContactJson>? Contact { get; init; }

	/// <summary>
	/// Nullable, so a list that is absent stays distinguishable from an empty one.
	/// </summary>
	public ImmutableArray<IdReferenceJson<long, AllocationJson>>? Allocations { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Prefix.Add(Amount)
		.Data.Add(Description);
}
