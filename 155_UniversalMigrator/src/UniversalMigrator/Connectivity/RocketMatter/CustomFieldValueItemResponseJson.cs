/*
 * Item response that maps the JSON property CustomField onto the inherited Data slot, holding one
 * custom field value.
 */
using System.Text.Json.Serialization;
using JetBrains.Annotations;

namespace UniversalMigrator.Connectivity.RocketMatter;

[PublicAPI]
public record CustomFieldValueItemResponseJson : ItemResponseJson<CustomFieldValueJson>
{
	[JsonPropertyName("CustomField")]
	public override CustomFieldValueJson? Data { get; init; }
}
