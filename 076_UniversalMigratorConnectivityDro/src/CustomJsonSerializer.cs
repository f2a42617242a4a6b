/*
 * Builds the options for the two singleton serializers. Both accept trailing commas, match
 * property names without regard to case, and register the same enum converter. They differ only in
 * indentation: the Default one writes indented JSON.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.DropBox;

internal class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer>
{
	protected override JsonSerializerOptions GetOptions()
	{
		var ret = new JsonSerializerOptions
		{
			AllowTrailingCommas = true,
			PropertyNameCaseInsensitive = true,

			WriteIndented = true,

			Converters =
			{
				System.Text.Json.Converters.StringEnumConverter(),
			}
		};

		return ret;
	}
}
/// <summary>
/// Unindented, so the serialized text stays on a single line.
/// </summary>
internal class HeaderJsonSerializer : StaticJsonSerializer<HeaderJsonSerializer>
{
	protected override JsonSerializerOptions GetOptions()
	{
		var ret = new JsonSerializerOptions
		{
			AllowTrailingCommas = true,
			PropertyNameCaseInsensitive = true,

			WriteIndented = false,

			Converters =
			{
				System.Text.Json.Converters.StringEnumConverter(),
			}
		};

		return ret;
	}
}
