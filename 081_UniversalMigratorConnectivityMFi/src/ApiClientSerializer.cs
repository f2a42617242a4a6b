/*
 * Supplies the shared JSON options: property names match in any case, trailing commas are allowed,
 * output is indented, and enums are written as strings.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.MFiles;

public class ApiClientSerializer : StaticJsonSerializer<ApiClientSerializer>
{
	protected override JsonSerializerOptions GetOptions()
	{
		return new JsonSerializerOptions
		{
			AllowTrailingCommas = true,
			PropertyNameCaseInsensitive = true,
			WriteIndented = true,
			Converters =
			{
				Converters.StringEnumConverter(),
			},
		};
	}
}
