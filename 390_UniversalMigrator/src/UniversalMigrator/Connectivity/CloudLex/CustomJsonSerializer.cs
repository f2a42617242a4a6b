/*
 * Gives the shared serializer base its JSON options: property names match without regard to case,
 * trailing commas are allowed, output is compact, and StringEnumConverter() is added as a
 * converter.
 */
using System.Text.Json;
using static System.Text.Json.Converters;

namespace UniversalMigrator.Connectivity.CloudLex;

public class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer>
{
	protected override JsonSerializerOptions GetOptions()
		=> new()
		{
			AllowTrailingCommas = true,
			PropertyNameCaseInsensitive = true,
			WriteIndented = false,

			Converters =
			{
				StringEnumConverter()
			}
		};
}
