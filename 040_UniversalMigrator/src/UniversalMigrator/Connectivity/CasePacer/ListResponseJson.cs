/*
 * Wraps a page of items as a nullable immutable array, with the OData next-page link kept in Next.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

public record ListResponseJson<TJson> : DataResponseJson<ImmutableArray<TJson>?>
{
	[JsonPropertyName("@odata.nextLink")]
	public string? Next { get; init; }
}
