/*
 * Builds the JSON settings used when reading Harvest responses and exposes the single instance as
 * the Default serializer.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Harvest;

internal class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer> {
	protected override JsonSerializerOptions GetOptions(){
		// Case-insensitive names let fields such as access_token bind to Access_Token; nulls are
		// omitted on write, and enums go through the string converter.
		var opts = new JsonSerializerOptions {
			PropertyNameCaseInsensitive = true,
			DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
			Converters = {
				Converters.StringEnumConverter(),
			},
		};

		return opts;
	}
}

public static class ConfiguredJsonSerializers {
	public static ConfiguredJsonSerializer Default { get; } = CustomJsonSerializer.Instance;
}
