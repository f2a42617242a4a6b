/*
 * Groups custom field definitions by parent type under the "template" key, and a parent type may
 * map to a null array. Name has no JSON attribute.
 */
#nullable enable
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawcus;

public record CustomFieldDefinitionLoadJson : JsonBase<string>
{
	public string Name { get; set; }

	[JsonPropertyName("template")]
	public ImmutableDictionary<CustomFieldDefinitionJsonParentType, ImmutableArray<CustomFieldDefinitionJson>?> Template { get; init; }
}
