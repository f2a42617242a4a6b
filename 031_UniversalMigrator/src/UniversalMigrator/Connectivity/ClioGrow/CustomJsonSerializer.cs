/*
 * Sets up the JSON serializer for this API. Property names match regardless of case, trailing
 * commas are accepted, output is indented, and enums use StringEnumConverter.
 * ConfiguredJsonSerializers.Default exposes it.
 */
using System.Text.Json;
using static System.Text.Json.Converters;

namespace UniversalMigrator.Connectivity.ClioGrow;

internal class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer>
{
	protected override JsonSerializerOptions GetOptions() => new()
	{
		AllowTrailingCommas = true,
		PropertyNameCaseInsensitive = true,
		WriteIndented = true,
		Converters =
		{
			StringEnumConverter()
		}
	};
}

public static class ConfiguredJsonSerializers
{
	public static ConfiguredJsonSerializer Default { get; } = CustomJsonSerializer.Instance;
}
