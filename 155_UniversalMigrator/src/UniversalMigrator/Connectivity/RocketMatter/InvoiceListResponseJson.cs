/*
 * Paged invoice list whose nullable Data array is read from the JSON property named
 * InvoiceDetails.
 */
using System.Text.Json.Serialization;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record InvoiceListResponseJson : PageResponseJson<InvoiceJson>
{

	[JsonPropertyName("InvoiceDetails")]
	public override ImmutableArray<InvoiceJson>? Data { get; init; }
}
