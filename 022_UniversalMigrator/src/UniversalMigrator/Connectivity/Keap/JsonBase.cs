/*
 * Shared base record for Keap JSON payloads, adding nullable creation and update timestamps that
 * are both read through the same custom converter.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Keap;

public record JsonBase
	: JsonRecord<long>
{
	[JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
	public DateTimeOffset? Date_Created { get; init; }
	[JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
	public DateTimeOffset? Last_Updated { get; init; }
}
