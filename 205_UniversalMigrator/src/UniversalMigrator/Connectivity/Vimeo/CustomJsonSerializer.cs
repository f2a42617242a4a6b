/*
 * Supplies the JSON options behind ConfiguredJsonSerializers.Default: case-insensitive property
 * names, tolerated trailing commas, indented output, enums as strings, and parsed nullable and
 * non-nullable date-time offsets.
 */
using System.Text.Json;
using static System.Text.Json.Converters;

namespace UniversalMigrator.Connectivity.Vimeo;

class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer>
{
	protected override JsonSerializerOptions GetOptions() => new()
	{
		AllowTrailingCommas = true,
		PropertyNameCaseInsensitive = true,
		WriteIndented = true,
		Converters =
		{
			StringEnumConverter(),
			NullableDateTimeOffsetParseJsonConverter.Instance,
			DateTimeOffsetParseJsonConverter.Instance,
		},
	};
}
