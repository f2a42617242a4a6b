/*
 * Supplies the JSON options used to read API responses: case-insensitive names, trailing commas
 * allowed, enums as strings.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Cal;

public class ApiClientSerializer : StaticJsonSerializer<ApiClientSerializer>
{
	protected override JsonSerializerOptions GetOptions() => new ()
	{
		AllowTrailingCommas = true,
		PropertyNameCaseInsensitive = true,
		WriteIndented = true,
		Converters = { System.Text.Json.Converters.StringEnumConverter() }
	};
}
