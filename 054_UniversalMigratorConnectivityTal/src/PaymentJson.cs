/*
 * Models the grouped payment response: a page of groups, each pairing a project reference with its
 * payments, plus paging counters.
 */
using System.Buffers;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Tallerel;

public record GroupedPaymentResponseJson : JsonRecord
{
	public ImmutableArray<GroupedPaymentJson>? GroupedPayments { get; init; }
	/// <summary>
	/// PaymentEndpoint reads only GroupedPayments and fetches a single page.
	/// </summary>
	public long CurrentPage { get; init; }
	public long TotalPages { get; init; }
	public long TotalItemsCount { get; init; }
}

public record GroupedPaymentJson : JsonRecord
{
	public ImmutableArray<PaymentJson>? Payments { get; init; }
	public JsonRecord<long> Project { get; init; }
}
