/*
 * Single-invoice response whose Data payload is read from the JSON property named InvoiceDetail.
 */
using System.Text.Json.Serialization;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record InvoiceItemResponseJson : ItemResponseJson<InvoiceJson>
{

	[JsonPropertyName("InvoiceDetail")]
	public override InvoiceJson Data { get; init; }
}
