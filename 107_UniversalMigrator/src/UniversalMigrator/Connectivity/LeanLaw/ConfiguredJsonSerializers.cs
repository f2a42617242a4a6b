/*
 * Sets the JSON options the endpoints deserialize with: trailing commas allowed, case-insensitive
 * property names, indented output and enums as strings. These are exposed as
 * ConfiguredJsonSerializers.Default.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeanLaw;

class CustomJsonSerializer
	: StaticJsonSerializer<CustomJsonSerializer>
{
	protected override JsonSerializerOptions GetOptions()
	{
		return new()
		{
			AllowTrailingCommas = true,
			PropertyNameCaseInsensitive = true,
			WriteIndented = true,
			Converters =
			{
				System.Text.Json.Converters.StringEnumConverter()
			}
		};
	}
}

public static class ConfiguredJsonSerializers
{
	public static ConfiguredJsonSerializer Default { get; } = CustomJsonSerializer.Instance;
}
